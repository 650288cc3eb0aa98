/*
 * Runs one play session. Start finds the vehicle, switches on the level object for the saved
 * 1-based level number, registers itself as the shared instance and shows the in-game UI.
 * Collisions lower health through CheckPlayerHealth, and running out calls CallReview. The three
 * outcome flags then order the end pages: completion is blocked once review or failure has
 * started, review is blocked once the level has ended, and failure needs review first. Pause,
 * help, retry and home set Time.timeScale and switch pages in InGameUiManager.allPages by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour {
	
	public GameObject player;
	public static GameManager _instance;

	public float playerHealth;

	GameObject obj_levelPoints;

	// VARIABLE TO RUN THE CAR IN MOBILE
	private RCC_CarControllerV3 _scr;

	bool isLevelComplete;
	bool isLevelFailed;
	bool isReviewShowing;

	public GameObject[] allLevels;

	public CameraSmoothFollow _camScript;
	public bool isTesting;
	public int testingLevel;
	// Use this for initialization
	void Start () 
	{
		// To find player
		player = FindObjectOfType<VehicleController>().gameObject;

		EnableCurrentLevel ();	
		_instance = this;
		obj_levelPoints = GameObject.Find ("LevelCameraPoints");

	
		// VARIABLE TO RUN THE CAR IN MOBILE
		_scr = GetComponent<RCC_CarControllerV3> ();
		
		InGameUiManager._instance.ShowInGameAfterLevelsShown ();
	}

	void EnableCurrentLevel()
	{
		// Level numbers start at 1, so level 1 activates allLevels[0]. When isTesting is set,
		// testingLevel replaces the saved SelectedLevel.
		if (isTesting)
			allLevels[testingLevel-1].SetActive (true);
		else
			allLevels[PlayerPrefs.GetInt ("SelectedLevel")-1].SetActive (true);
	}
	/// <summary>
	/// Cleared on each accepted hit and set back by WaitForNextCollision three seconds later, so
	/// any hits inside that window cost no health.
	/// </summary>
	bool canHit = true;
	public void CheckPlayerHealth()
	{
		if(canHit)
		{
			canHit = false;
			playerHealth--;
			// The bar assumes a maximum health of 3: from 3, one hit leaves 2 and a fill of 2/3.
			InGameUiManager._instance.healthBar.fillAmount =  playerHealth/3f;
			Invoke("WaitForNextCollision",3);
			print ("player health "+playerHealth);
			// Health is clamped at 0 so the bar never shows a negative fill. CallReview then opens
			// the review page.
			if(playerHealth <=0)
			{
				playerHealth = 0;
				CallReview ();
			}
		}
	}

	void WaitForNextCollision()
	{
		canHit = true;
	}

	public void ChangeCamera()
	{
		_camScript.OnCameraButtonChnageCameraPoint ();
	}

	public void LevelCompleteCall()
	{
		if(!isLevelFailed && !isReviewShowing)
		{
			if(SoundManager._instance)
			{
				player.GetComponent<Rigidbody>().isKinematic =true;
				SoundManager._instance.bgMusic [0].Stop ();
				SoundManager._instance.bgMusic [1].Play ();
			}
			// The unlock only advances when the player beats the furthest unlocked level. With
			// UnlockedLevels at 4, finishing level 4 sets it to 5, while finishing level 2 leaves
			// it unchanged.
			if(PlayerPrefs.GetInt("SelectedLevel")>=PlayerPrefs.GetInt("UnlockedLevels"))
			{
				PlayerPrefs.SetInt("UnlockedLevels",PlayerPrefs.GetInt("SelectedLevel")+1);

			}
			
			InGameUiManager._instance.Hud.SetActive (false);
			isLevelComplete = true;
			LevelManager.currentCheckPoint = 0;
			InGameUiManager._instance.allPages [0].SetActive (true);
		}
	}
	public void LevelFailedCall()
	{
		// This runs only while the review page is up, so a failure always passes through
		// CallReview first.
		if(!isLevelComplete && isReviewShowing)
		{
			if(SoundManager._instance)
			{
				SoundManager._instance.bgMusic [0].Stop ();
				SoundManager._instance.bgMusic [2].Play ();
			}
			InGameUiManager._instance.Hud.SetActive (false);
			isLevelFailed = true;
			LevelManager.currentCheckPoint = 0;
			InGameUiManager._instance.allPages [1].SetActive (true);
		}
	}
	public void CallReview()
	{
		if(!isLevelComplete && !isLevelFailed)
		{
			if(SoundManager._instance)
			{
				SoundManager._instance.bgMusic [0].Stop ();
			}
			InGameUiManager._instance.Hud.SetActive (false);
			isReviewShowing = true;
			print ("health over call review");
			InGameUiManager._instance.Hud.SetActive (false);
			InGameUiManager._instance.allPages [2].SetActive (true);
		}
	}
	public void PauseGame()
	{
		InGameUiManager._instance.Hud.SetActive (false);
		InGameUiManager._instance.allPages [3].SetActive (true);
		// A time scale of 0 halts time-scaled updates while the pause page is open; ResumeGame
		// sets it back to 1.
		Time.timeScale = 0;
	}
	public void ResumeGame()
	{
		Time.timeScale = 1;
		InGameUiManager._instance.Hud.SetActive (true);
		InGameUiManager._instance.allPages [3].SetActive (false);
	}
	public void ShowBluePrintHelp()
	{
		Time.timeScale = 0;
		InGameUiManager._instance.allPages [6].SetActive (true);
	}
	public void CloseBluePrintHelp()
	{
		Time.timeScale = 1;
		InGameUiManager._instance.allPages [6].SetActive (false);
	}
	public void RetryGame()
	{
		// Time.timeScale is global and is not reset by loading a scene, so it is restored before
		// the reload.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void Home()
	{
		Time.timeScale = 1;
		MenuManager.fromLevelComplete = false;
		// The Loading scene reads LevelToLoad to decide which scene to open next.
		Loading.LevelToLoad = "MenuPage";
		Application.LoadLevel ("Loading");
		
	}
}
