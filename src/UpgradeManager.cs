/*
 * Runs the garage screen. It shows one vehicle at a time on a stage, steps between vehicles with
 * Next and Prev, and switches between the Upgrade, Store and LevelSelection pages by tweening page
 * objects in and out through PageAnimHandler. Shared progress lives in StaticVariables: coins,
 * unlocked levels, and strUnlockedVehicles, which holds one character per vehicle index, with '1'
 * meaning unlocked. DisplayVehicle hides the buttons and, 0.25 s later, Set_Details slides
 * vehicles in and out and picks the Play, Buy or Share button. DisableVehicle then hides the
 * vehicle that left once its 0.75 s slide is over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class UpgradeManager : MonoBehaviour {

	public enum e_PageState
	{
		None,Upgrade,Store,LevelSelection
	}

	/// <summary>
	/// Set in Awake, so it points at the latest manager to wake.
	/// </summary>
	public static UpgradeManager _instance;
    public GameObject cam1, cam2;
	public e_PageState m_PageState;

    public GameObject allcarsset, allcarsmainset;

	[Header ("UI Objs")]
	public Text Text_TotalCoins;
	public GameObject mg_Btns;
	public GameObject mg_Upgrade;
	public GameObject mg_Store;
	public GameObject mg_Levelselect;
	public GameObject mg_Scroll;

	[Header ("Upgrade Details")]
	public GameObject mg_VehicleObj;
	public GameObject mg_Stage;
	public int mi_VehicleID;
	public GameObject[] mg_Vehicles;
	public int[] mi_VehicleCost;
	public GameObject mg_BtnNext;
	public GameObject mg_BtnPrev;
	public GameObject mg_BtnFB;
	public GameObject mg_BtnBuy;
	public GameObject mg_BtnPlay;
    public GameObject mg_Btn75offer;
    public GameObject skip_btn;

	public Text Text_VehicleCost;
	/// <summary>
	/// Static, so it counts Upgrade page openings across every manager instance. On reaching 10
	/// while some vehicle is locked, it resets and opens the unlock-vehicles popup.
	/// </summary>
	public static int _iVehiclecount;
	/// <summary>
	/// Counts LevelSelection openings while levels remain locked; the 15th opens the unlock-levels
	/// popup and resets to 0.
	/// </summary>
	public static int _iLevelscount;
	public Transform mt_StPoint;
	public Transform mt_EndPoint;
	public Transform mt_ShowcasePos;
    [Header(" InApp Texts")]
    public Text[] Text_InappText;
	/// <summary>
	/// Direction of the last move. Set_Details uses it to choose which neighbour slides away, and
	/// DisableVehicle uses it to choose which one to hide; both false means the first display.
	/// </summary>
	bool is_Next;
	bool is_Prev;
	[Header ("Extra Popups")]
	public GameObject mg_UAVehicles;
	public GameObject mg_UALevels;
	void Awake()
	{
		_instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		Update_CoinsText();
		// "SelectedVehicle" is saved 1-based (1 when unset); the garage counts its vehicles from 0.
		mi_VehicleID = PlayerPrefs.GetInt ("SelectedVehicle", 1) - 1;
		Debug.Log ("---- Selected Vehicle:::: " + mi_VehicleID);
		Call_Page(e_PageState.Upgrade);

		// Vehicle 0 has no lower neighbour, so it is treated as a forward move and slides in from
		// the start point. For other saved vehicles both flags stay false and Set_Details takes
		// its first-display branch.
		if(mi_VehicleID  == 0 )
		{
			is_Next = true;
		}
		// The two strings differ while any vehicle is still locked, since UnlockAllUpgrades copies
		// the reference string over the unlocked one.
		if (StaticVariables.strUnlockedVehicles != StaticVariables.strUnlockedVehiclesRef)
		{
			AudioListener.volume = StaticVariables.iSoundStatus;
		}

		if(SoundsHandler.Instance)
		{
			SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Menu);
		}
		for (int i = 0; i < Text_InappText.Length; i++)
        {          
        }

		Invoke("Call_AD",1f);

		// && binds tighter than ||, so this clears "inappupgrade" when it is 1 and exactly 3 or
		// exactly 6 levels are unlocked, as long as that is not the level total.
		if (StaticVariables.iUnlockLevels == 3 && StaticVariables.iUnlockLevels != StaticVariables.iTotalLevels && PlayerPrefs.GetInt("inappupgrade") == 1 || StaticVariables.iUnlockLevels == 6 && StaticVariables.iUnlockLevels != StaticVariables.iTotalLevels && PlayerPrefs.GetInt("inappupgrade") == 1)
		{
			PlayerPrefs.SetInt("inappupgrade", 0);
		}
        // The offer button is shown only while some vehicle is locked. If the saved flag is not
        // "true", its state is left as it was.
        if(PlayerPrefs.GetString(StaticVariables.specil75car)=="true")
        {
            if (StaticVariables.strUnlockedVehicles != StaticVariables.strUnlockedVehiclesRef)
            {
                mg_Btn75offer.SetActive(true);
            }
            else
            {
                mg_Btn75offer.SetActive(false);
            }
        }
        // Runs after Call_Page, so Next ends up active here even when DisplayVehicle hid it.
        activemaincam();

    }

    public void activemaincam()
    {
        cam1.SetActive(false);
        cam2.SetActive(true);
        allcarsset.SetActive(false);
        skip_btn.SetActive(false);
        allcarsmainset.SetActive(true);
        mg_Upgrade.SetActive(true);
        mg_BtnNext.SetActive(true);
    }
	void Call_AD()
	{
	}

	/// <summary>
	/// Records the page and tweens its objects in while tweening the other pages out; every path
	/// goes through PageAnimHandler, so each page object needs one.
	/// </summary>
	void Call_Page(e_PageState mstate)
	{
		m_PageState = mstate;
		switch (mstate)
		{
			case e_PageState.Upgrade:
				{
					// For example, on the 10th opening with some vehicle locked, the counter
					// returns to 0 and the popup shows; the vehicle is still displayed below it.
					_iVehiclecount++;
					if (_iVehiclecount == 10)
					{
						if (StaticVariables.strUnlockedVehicles != StaticVariables.strUnlockedVehiclesRef)
						{
							_iVehiclecount = 0;
							Call_UnlockAllVehiclesPage(true);
						}
					}
					mg_VehicleObj.SetActive(true);
					DisplayVehicle();
					mg_Scroll.SetActive(false);
					mg_Levelselect.GetComponent<PageAnimHandler>().Call_TweenOut();
                    mg_Upgrade.GetComponent<PageAnimHandler>().Call_TweenIn();
					mg_Store.GetComponent<PageAnimHandler>().Call_TweenOut();
					break;
				}
			case e_PageState.Store:
				{
					mg_Scroll.SetActive(false);
					mg_VehicleObj.SetActive(false);
					mg_Upgrade.GetComponent<PageAnimHandler>().Call_TweenOut();
					mg_Btns.GetComponent<PageAnimHandler>().Call_TweenOut();
					mg_Levelselect.GetComponent<PageAnimHandler>().Call_TweenOut();
                    mg_Store.GetComponent<PageAnimHandler>().Call_TweenIn();
					break;
				}
			case e_PageState.LevelSelection:
				{
					if (StaticVariables.iUnlockLevels != StaticVariables.iTotalLevels)
					{
						_iLevelscount++;
						if (_iLevelscount == 15)
						{
							_iLevelscount = 0;
							Call_UnlockAllLevelsPage(true);
						}
					}
					mg_VehicleObj.SetActive(false);
					mg_Scroll.SetActive(true);
					// Sets the shared IsShowCameraInStart flag to true each time level selection
					// opens.
					StaticVariables.IsShowCameraInStart = true;
					mg_Levelselect.GetComponent<PageAnimHandler>().Call_TweenIn();
					mg_Upgrade.GetComponent<PageAnimHandler>().Call_TweenOut();
					mg_Btns.GetComponent<PageAnimHandler>().Call_TweenOut();
					mg_Store.GetComponent<PageAnimHandler>().Call_TweenOut();
					break;
				}
		}
	}

	void Update_CoinsText()
	{
		// Prepending an empty string turns the coin count into decimal text.
		Text_TotalCoins.text = string.Empty + StaticVariables.iTotalCoins;
	}
	void delayForLvelSelAd()
	{
	}
	/// <summary>
	/// Button names sent from the UI. Every call plays the click sound first, and names with no
	/// case, or with an empty case, do nothing more.
	/// </summary>
	public void OnBtnClick(string _str)
	{
		if (SoundsHandler.Instance)
		{
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
		}
		switch (_str)
		{
			case "Btn_Play":
				Call_Page(e_PageState.LevelSelection);
				Invoke("delayForLvelSelAd",1);				
				// The vehicle is handed over only when moving on to level selection, so browsing
				// alone does not change StaticVariables.sv_icurrentCar.
				StaticVariables.sv_icurrentCar = mi_VehicleID;
				if (StaticVariables.iUnlockLevels == 4 && StaticVariables.iUnlockLevels != StaticVariables.iTotalLevels && PlayerPrefs.GetInt("inalllevels") == 1)
				{
					print("************levelInAPP Call One Time Only after level4***************");
					PlayerPrefs.SetInt("inalllevels", 0);
				}
				Debug.Log ("---- Play ");
				break;
			case "Btn_Store":
				Call_Page(e_PageState.Store);
				Debug.Log ("---- Play ");
				break;
			case "Btn_UpBack":		
                mg_VehicleObj.SetActive(false);
                // LoadingScene replaces this scene and is given F_Menu as its target through
                // StaticVariables.
                StaticVariables.str_SceneToLoad = "F_Menu";
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);
				break;
			// The case key has to match the string the button sends, letter for letter.
			case "Bnt_Buy":
				PurchaseCheck();
				break;
			case "Btn_FBShare":
				// The share reward arrives 1 s later through OnShareSuccess.
				Invoke("OnShareSuccess",1f);
				break;

			case "Btn_NextUpgrade":
				// 35 is the last vehicle index, so mg_Vehicles, mi_VehicleCost and
				// strUnlockedVehicles each need at least 36 entries. Stepping from 34 to 35 makes
				// DisplayVehicle hide Next.
				if(mi_VehicleID < 35)
				{
					is_Next = true;
					is_Prev = false;
					mi_VehicleID +=1;
					DisplayVehicle();					
				}
				break;
				
			case "Btn_PrevUpgrade":
				if(mi_VehicleID != 0)
				{
					is_Prev = true;
					is_Next = false;
					mi_VehicleID -=1;
					DisplayVehicle();
				}
				break;
			case "Btn_MG":
				break;
			case "Btn_LSBack":
				Call_Page(e_PageState.Upgrade);
				break;
			case "Btn_UnlockAllLevels":
				break;
			case "Btn_UnlockAllUpgrades":
				break;
			case "Btn_UnlockAll":
				break;

			case "Btn_FreeCash":
				break;
			case "Btn_CloseUnlockVehicles":
				delayForLvelSelAd();
				Call_UnlockAllVehiclesPage(false);
				break;
			case "Btn_CloseUnlockLevels":
				delayForLvelSelAd();
				Call_UnlockAllLevelsPage(false);
				break;
		}
	}

	/// <summary>
	/// The buttons tween out first, and the vehicle swap follows 0.25 s later through Set_Details.
	/// </summary>
	void DisplayVehicle()
	{
		mg_Btns.GetComponent<PageAnimHandler>().Call_TweenOut();
		if(mi_VehicleID < 35)
			mg_BtnNext.SetActive(true);
		else
			mg_BtnNext.SetActive(false);

		// Only the Prev image is hidden, so the button stays active; the Btn_PrevUpgrade case
		// still refuses to go below 0.
		if(mi_VehicleID < 1)
			mg_BtnPrev.GetComponent<Image>().enabled = false;
		else
			mg_BtnPrev.GetComponent<Image>().enabled = true;
		
		Invoke("Set_Details",0.25f);
	}

	/// <summary>
	/// Waits out the 0.75 s slide, then deactivates the neighbour that left: stepping forward from
	/// 3 to 4 hides 3, and stepping back from 4 to 3 hides 4. It then lets the stage rotate again.
	/// </summary>
	IEnumerator DisableVehicle(float delay)
	{
		yield return new WaitForSeconds(delay);
		if(is_Next)
		{
			if(mi_VehicleID!=0)
			mg_Vehicles[mi_VehicleID - 1].SetActive(false);
		}
		if(is_Prev)
		{
			mg_Vehicles[mi_VehicleID + 1].SetActive(false);
		}
		mg_Stage.GetComponent<RotateObject>().enabled = true;
	}
	void Set_Details()
	{
		// Stops the rotation and resets the stage to a fixed yaw, so every vehicle arrives facing
		// the same way.
		mg_Stage.GetComponent<RotateObject>().enabled = false;
		mg_Stage.transform.rotation = Quaternion.Euler(0f, 205.8f, 0f); 
		if(is_Next)
		{
			mg_Vehicles[mi_VehicleID].SetActive(true);
			// The new vehicle is placed at the start point at its own height, then slides to the
			// showcase while the previous one slides on to the end point.
			mg_Vehicles[mi_VehicleID].transform.position = new Vector3(mt_StPoint.position.x,mg_Vehicles[mi_VehicleID].transform.position.y,mt_StPoint.position.z);
			iTween.MoveTo(mg_Vehicles[mi_VehicleID].gameObject,iTween.Hash("x",mt_ShowcasePos.position.x,"z",mt_ShowcasePos.position.z,"time",0.75f,"islocal",true,"easetype",iTween.EaseType.linear));
			if(mi_VehicleID!=0)
			iTween.MoveTo(mg_Vehicles[mi_VehicleID - 1].gameObject,iTween.Hash("x",mt_EndPoint.position.x,"z",mt_EndPoint.position.z,"time",0.75f,"easetype",iTween.EaseType.linear));
			StartCoroutine(DisableVehicle(0.75f));
		}
		else if(is_Prev)
		{
			mg_Vehicles[mi_VehicleID].SetActive(true);
			iTween.MoveTo(mg_Vehicles[mi_VehicleID].gameObject,iTween.Hash("x",mt_ShowcasePos.position.x,"z",mt_ShowcasePos.position.z,"time",0.75f,"islocal",true,"easetype",iTween.EaseType.linear));
			// Going back, the current vehicle comes in from wherever it was parked, and the one
			// that was shown returns to the start point.
			iTween.MoveTo(mg_Vehicles[mi_VehicleID + 1].gameObject,iTween.Hash("x",mt_StPoint.position.x,"z",mt_StPoint.position.z,"time",0.75f,"easetype",iTween.EaseType.linear));
			StartCoroutine(DisableVehicle(0.75f));
		}
		else 
		{
			// First display: every lower vehicle is parked at the end point, which is where a
			// later Prev move expects to find it.
			for(int i = 0;i<mi_VehicleID;i++)
			{
				mg_Vehicles[i].transform.position = new Vector3(mt_EndPoint.position.x,mg_Vehicles[i].transform.position.y,mt_EndPoint.position.z);
			}
			mg_Vehicles[mi_VehicleID].SetActive(true);
			iTween.MoveTo(mg_Vehicles[mi_VehicleID].gameObject,iTween.Hash("x",mt_ShowcasePos.position.x,"z",mt_ShowcasePos.position.z,"time",0.75f,"islocal",true,"easetype",iTween.EaseType.linear));
			if(mi_VehicleID!=0)
				iTween.MoveTo(mg_Vehicles[mi_VehicleID - 1].gameObject,iTween.Hash("x",mt_EndPoint.position.x,"z",mt_EndPoint.position.z,"time",0.75f,"easetype",iTween.EaseType.linear));
			StartCoroutine(DisableVehicle(0.75f));
		}
		char[] chArr = StaticVariables.strUnlockedVehicles.ToCharArray();
		// '1' at this index means unlocked, so Play is shown.
		if(chArr[mi_VehicleID] == '1')
		{
			mg_BtnPlay.SetActive(true);
			mg_BtnBuy.SetActive(false);
			mg_BtnFB.SetActive(false);
		}
		else 
		{
			// Locked vehicle 1 offers sharing instead of a price; OnShareSuccess unlocks it.
			if(mi_VehicleID == 1)
			{
				mg_BtnPlay.SetActive(false);
				mg_BtnFB.SetActive(true);
				mg_BtnBuy.SetActive(false);
			}
			else
			{
				Text_VehicleCost.text = string.Empty + mi_VehicleCost[mi_VehicleID];
				mg_BtnPlay.SetActive(false);
				mg_BtnBuy.SetActive(true);
				mg_BtnFB.SetActive(false);
			}
		}

		mg_Btns.GetComponent<PageAnimHandler>().Call_TweenIn();
		LevelSelectionHandler._instance.Check_BtnVis();
	}

	/// <summary>
	/// If the cost is affordable it is deducted (5000 coins minus a 3000 cost leaves 2000), the
	/// vehicle's character is set to '1' and the string is rebuilt, and Set_Details runs again to
	/// show Play. Otherwise it only logs.
	/// </summary>
	void PurchaseCheck()
	{
		if(mi_VehicleCost[mi_VehicleID] <= StaticVariables.iTotalCoins)
		{
			Debug.Log ("---- Purchase  Success");
			StaticVariables.iTotalCoins -= mi_VehicleCost[mi_VehicleID];
			Update_CoinsText();
			char[] chArr = StaticVariables.strUnlockedVehicles.ToCharArray();
			chArr[mi_VehicleID] = '1';
			StaticVariables.strUnlockedVehicles = string.Empty;
			foreach(char ch in chArr)
				StaticVariables.strUnlockedVehicles += ch.ToString();
			Set_Details();
		}
		else
		{
			Debug.Log ("----  Call Inapp Purchase");
		}
	}
	/// <summary>
	/// Always unlocks index 1, whichever vehicle is on show, then refreshes the buttons.
	/// </summary>
	void OnShareSuccess()
	{

		char[] chArr = StaticVariables.strUnlockedVehicles.ToCharArray();
		chArr[1] = '1';
		StaticVariables.strUnlockedVehicles = string.Empty;
		foreach(char ch in chArr)
				StaticVariables.strUnlockedVehicles += ch.ToString();
		Set_Details();
	}

	/// <summary>
	/// Copies the reference string, marking every vehicle unlocked at once.
	/// </summary>
	void UnlockAllUpgrades()
	{
		StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
		LevelSelectionHandler._instance.Check_BtnVis();
		Set_Details();
		
	}
	public void Call_UnlockAllVehiclesPage(bool _status)
	{
		mg_UAVehicles.SetActive(_status);
	}
	public void Call_UnlockAllLevelsPage(bool _status)
	{
		mg_UALevels.SetActive(_status);
	}
}
