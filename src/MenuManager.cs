/*
 * Runs the main menu. Start fills in default PlayerPrefs values, sets the shared instance and
 * opens the first page. ShowMenu switches pages by turning off every AllMenus entry and turning
 * one on. The other buttons swap the menu car for the vehicle lineup, load the daily bonus scene,
 * or pass the request on to the play services and ad singletons.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	public GameObject[] AllMenus;
	public static MenuManager instance=null;
	public static Menu DefaultMenu;
	public GameObject menucar,allVsCars;
	public static bool fromLevelComplete=false;

	void Start()
	{
		// An empty string marks an unset key, so sound and music default to on only once, and
		// later player choices are kept.
		if(PlayerPrefs.GetString("soundKey") == string.Empty){
			PlayerPrefs.SetString("soundKey","true");
			print("sound key is true once "+ PlayerPrefs.GetString("soundKey"));
		}
		if(	PlayerPrefs.GetString("musicKey") == string.Empty){
			PlayerPrefs.SetString("musicKey","true");
			print("musicKey key is true once "+ PlayerPrefs.GetString("musicKey"));
		}
		PlayerPrefs.SetString("DinoUnlocked0","true");
		// Never sleep
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if(SoundManager._instance)
		SoundManager._instance.PlayMusic(0);
		// Unlock levels
        if (PlayerPrefs.GetInt("UnlockedLevels") == 0)
            PlayerPrefs.SetInt("UnlockedLevels", 1);
		
		print("unlocked levles  "+PlayerPrefs.GetInt("UnlockedLevels"));
		Time.timeScale = 1;
		// instance is assigned only here, so any script that calls MenuManager.instance before
		// this Start runs finds it null.
		instance = this;
	
		// Returning from a finished level opens level selection once; the flag is cleared
		// so later loads use DefaultMenu.
		if(fromLevelComplete)
		{
			ShowMenu((int)Menu.LevelSelection);
			fromLevelComplete = false;
			menucar.SetActive(false);
                     if(AdManager.instance)
                    AdManager.instance.RunActions(AdManager.PageType.LvlSelection,PlayerPrefs.GetInt("SelectedLevel"));
		}
		else
		{
			ShowMenu((int)DefaultMenu);
		}
                // After a finished level, both ad actions run: the level-selection one first, then
                // this menu one.
                if(AdManager.instance)
                AdManager.instance.RunActions(AdManager.PageType.Menu,PlayerPrefs.GetInt("SelectedLevel"));
	}

	void Update()
	{
	}

	public void ShowMenu(int menu)
	{
		if(SoundManager._instance)
		SoundManager._instance.PlaySound(0);
		for(int i = 0; i < AllMenus.Length; i++)
        {
			AllMenus[i].SetActive(false);
        }
	
		// menu is an index into AllMenus, so each Menu value cast to int must match an element's
		// position.
		AllMenus[menu].SetActive(true);
	}

	public void menuplay()
	{
		menucar.SetActive(false);
		allVsCars.SetActive(true);
                if(AdManager.instance)
                AdManager.instance.RunActions(AdManager.PageType.LvlSelection,PlayerPrefs.GetInt("SelectedLevel"));
	}

	public void backcardesable()
	{
		allVsCars.SetActive(false);
		menucar.SetActive(true);
	}

	public void LoadDailyBonus()
	{
		Application.LoadLevel("pubg dailybonus");
	}

	public void GPSSIgnIn()
	{
		PlayServicesController.instance.SignIn();
	}

	public void ShowAchievements()
	{
		      AdManager.instance.ShowAchievements();
	}

	public void ShowLeaderBoard()
	{
				 AdManager.instance.ShowLeaderBoards();
	}
}
