/*
 * Shows one vehicle at a time from parallel arrays indexed by CurIndex-1, with CurIndex kept
 * between 1 and 11 and ownership saved in PlayerPrefs as "DinoUnlocked"+index strings.
 * UpdateIndex, UnlockALLDinos and BuyCar each change state and then call UpdateDinos. UpdateDinos
 * refreshes the model, specs, name and coin count, plus the lock, price, buy and play controls.
 * GotoLevel saves the choice and loads the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour
{
	public GameObject[] AllDinos, AllSpecs;
	public GameObject PricePatch;
	public Text PriceText, MoneyAvail;
	public GameObject BuyButton, PlayButton, Lock;
	public int[] carPrices;
	public static CarSelection instance;
    public GameObject[] Carnames;
    public GameObject dailybonus,hand;
	public int CurIndex=1;//initialyyy 1

	// Use this for initialization
	void Awake ()
	{
		instance = this;
		if(!PlayerPrefs.HasKey("Selectedcar"))
		{
			PlayerPrefs.SetInt("Selectedcar",1);
		}
		// Reads the saved index, which defaults to 1. Awake also marks vehicle 1 as owned, so the
		// first one can always be played.
		CurIndex=PlayerPrefs.GetInt("Selectedcar");
		Debug.Log("CurIndex" +CurIndex);
		PlayerPrefs.SetString("DinoUnlocked1","true");
		UpdateDinos();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void UpdateIndex(bool inc)
	{
		if(inc)
				CurIndex++;
                else
				CurIndex--;
		// Clamping stops at the ends instead of wrapping: pressing next on 11 stays on 11.
		CurIndex = Mathf.Clamp(CurIndex,1,11);
		UpdateDinos();
	}

	public void UnlockALLDinos(bool Lock)
	{
		if(Lock)
		{
			for(int i=1;i<12;i++)
			{
				PlayerPrefs.SetString("DinoUnlocked"+i,"true");
			}
		}
		else
		{
			for(int i=1;i<12;i++)
			{
				PlayerPrefs.SetString("DinoUnlocked"+i,"false");
			}
		}
		UpdateDinos();
	}

	public void UpdateDinos(){
		if(PlayerPrefs.HasKey("DinoUnlocked1")){
			Debug.Log("AAA");
		}
		Debug.Log(PlayerPrefs.GetString("DinoUnlocked1"));
		Debug.Log("unlock Test"+CurIndex + " "+PlayerPrefs.GetString("DinoUnlocked1"));
		Debug.Log("unlock Test"+CurIndex +" "+ PlayerPrefs.GetString("DinoUnlocked"+1));
		MoneyAvail.text = PlayerPrefs.GetInt("TotalMoney").ToString();
		for(int i =0;i<AllDinos.Length;i++)
		{
			AllDinos[i].SetActive(false);
            if(i==CurIndex-1)
			AllDinos[CurIndex-1].SetActive(true);
		}
	
		if(PlayerPrefs.GetString("DinoUnlocked" + (CurIndex)) == "true")
		{
            Debug.Log("unlocked");
			Lock.SetActive(false);
			BuyButton.SetActive(false);
			PricePatch.SetActive(false);
			PlayButton.SetActive(true);
		}
		else
		{
			Lock.SetActive(true);
			// carPrices is indexed like the models, so vehicle 3 shows carPrices[2].
			PriceText.text = carPrices[CurIndex-1].ToString();
			BuyButton.SetActive(true);
			PlayButton.SetActive(false);
			PricePatch.SetActive(true);
		}
		for(int i =0;i<AllSpecs.Length;i++)
		{
			AllSpecs[i].SetActive(false);
		}
			AllSpecs[CurIndex-1].SetActive(true);
		for(int i =0;i<Carnames.Length;i++)
		{
			Carnames[i].SetActive(false);
		}
			Carnames[CurIndex-1].SetActive(true);
		
	}

	public void BuyCar()
	{
		// Too few coins opens the shop instead.
		if(PlayerPrefs.GetInt("TotalMoney") >= carPrices[CurIndex-1])
		{
			// Coins are taken and ownership is set before UpdateDinos runs, so the coin label and
			// buttons refresh at once.
			PlayerPrefs.SetInt("TotalMoney",(PlayerPrefs.GetInt("TotalMoney")-carPrices[CurIndex-1]));
			PlayerPrefs.SetString("DinoUnlocked" + (CurIndex), "true");
			UpdateDinos();
		}
		else
		{
			MenuManager.instance.ShowMenu((int)Menu.Shop);
		}
	}

	public void GotoLevel()
	{
		// SelectedVehicle stores the 1-based index, not the array slot.
		PlayerPrefs.SetInt("SelectedVehicle",CurIndex);
		Loading.LevelToLoad="InGame";
		Application.LoadLevel("Loading");
	}
}
