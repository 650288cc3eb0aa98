/*
 * Runs the in-game UI of a driving scene as a state machine keyed on the shared
 * StaticVariables.mGameState. Button presses arrive as name strings in OnButtonClick, which acts
 * according to the current state; pop-up pages then open or close through short delayed coroutines
 * that set the state again. Vehicle choice runs through OnTriggerCarEnter and the buy, video and
 * share unlocks, which all rewrite the strUnlockedVehicles character string; OnPlayClick then
 * walks the player into the car and calls GamePlay to start driving. During play, Update turns
 * elapsed seconds into _damageVal, and other scripts push air time, gas and damage values in;
 * ShowLCPage and ShowLFPage turn those into coin rewards and bump adType. Scene changes set
 * str_SceneToLoad and then load LoadingScene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class InGameUIHandler : MonoBehaviour {
	/// <summary>
	/// Set in Awake and OnEnable and cleared in OnDisable, so callers reach the live handler
	/// through this static.
	/// </summary>
	public static InGameUIHandler Instance;
	public bool isTesting;
	/// <summary>
	/// Static, so it survives scene reloads. Each result page increments it before CheckAdType
	/// runs: starting at 0, the first level end makes it 1 and schedules ShowAd; the next makes it
	/// 2, which takes the else branch, schedules NormalVideo and resets it to 0, so the two ad
	/// kinds alternate.
	/// </summary>
	public static int adType = 0;

	public Material _mat;
	public Texture[] _textures;
	public GameObject[] _Levels;
	public GameObject mg_HelpObj;
	public GameObject mg_TaskObj;

	/// <summary>
	/// Recorded when the coin shop opens from vehicle selection, so the shop's Back button knows
	/// whether to reopen that page.
	/// </summary>
	private eGameState mPrevState;

	public int _iTestingLevelNo = 1;

	[Header ("STORE BUTTONS:")]
	public GameObject btn_UnlockVehicles_VS;
	public GameObject btn_UnlockVehicles_LC;
	public GameObject btn_UnlockLevels_LF;

	[Header("FADE ::")]
	public Image _img;

	[Header("PAGES ::")]
	public GameObject obj_Rate;
	public GameObject obj_Share;
	public GameObject obj_VS;
	public GameObject obj_Shop;
	public GameObject obj_CC;
	public GameObject obj_InGame;
	public GameObject obj_FreeCash;
	public GameObject obj_CoinShop;
	public GameObject obj_Free500;
	public GameObject obj_Pause;
	public GameObject obj_LC;
	public GameObject obj_LF;

	[Header("SOCIAL BUTTONS:")]
	public GameObject btn_Rate;
	public GameObject btn_FC_FB;
	public GameObject btn_FC_INSTA;
	public GameObject btn_FC_TWEET;
	public GameObject btn_FC_YOUTUBE;

	public GameObject obj_PlusButton;

	public Text txt_Rewards;
	public Text txt_AirTimeRewards;
	public Text txt_DestructionRewards;
	public Text txt_LevelsRewards;

	public Text txt_Rewards_LF;
	public Text txt_AirTimeRewards_LF;
	public Text txt_DestructionRewards_LF;
	public Text txt_LevelsRewards_LF;

	private int rewards;
	private int airtimeRewards;
	private int levelRewards;
	private int destructionRewards;

	public Text txt_AirTimeLC;
	public Text txt_AirTimeLF;

	public GameObject _2XButton;

	public GameObject obj_bestScore;

	public Image img_DamageVal;

	/// <summary>
	/// Seconds accumulated by Update during play; reset to 0 each time a whole second is counted.
	/// </summary>
	private float _fTimerRewardTime;

	/// <summary>
	/// Grows by one per second of play in Update and is multiplied into the destruction reward: 15
	/// coins each on a win and 10 on a failure.
	/// </summary>
	public int _damageVal;

	/// <summary>
	/// Current fade value. FadeIn and FadeOut tween from it, and OnValueChange writes it back each
	/// step.
	/// </summary>
	private float alphaVal = 1.0f;

	[Header("VC:")]
	public GameObject obj_Locked;
	public GameObject obj_Unlocked;
	public GameObject obj_BuyBtn;
	public GameObject obj_ShareUnlockBtn;
	public GameObject obj_VideoUnlockBtn;

	private GameObject obj_SelectedVehicle;
	public CameraSmoothFollow _camScript;

	public Text txt_BuyVal;
	public Text txt_VideoVal;

	private int[] i_levelScoreArray = new int[]{1000,1250,1500,1750,2000,2250,2500,2750,3000,3150,3300,3450,3600,3750,4000};
	/// <summary>
	/// 1-based car number, or -1 until a car trigger has been entered. It indexes the unlock string
	/// and the cost and video arrays as selectedCarNo-1.
	/// </summary>
	private int selectedCarNo = -1;
	public GameObject _Player;

	public GameObject obj_SkipButton;

	public Text txt_Rate;
	public Text txt_Share;

	public Text txt_AirTimeVal;
	public GameObject Airtime_val;

	/// <summary>
	/// Latest air time in seconds from UpdateAirTime. The result pages show it and multiply it into
	/// the air time reward.
	/// </summary>
	private float i_AirtimeVal;

	public Image _GasImg;

	public RCC_MobileButtons script_RCC_Mobile;

	public Image mImg_btnControl;
	
	public Sprite msprite_Steering;
	
	public Sprite msprite_Button;

	// Use this for initialization
	void Awake(){
		// Awake runs before any Start, so the state is already VehicleSelection when Start and
		// other scripts first read it.
		Instance = this;
		StaticVariables.mGameState = eGameState.VehicleSelection;

		FadeOut();
		GamePlay();
	}

	/// <summary>
	/// Both branches schedule by method name after 1.5 s through Invoke, so renaming ShowAd or
	/// NormalVideo breaks the call with no compile error.
	/// </summary>
	private void CheckAdType(){
		if(adType == 1){
			#region STARTAPP
			print("+++ show normal ad here");
			Invoke("ShowAd",1.5f);
			#endregion
		}else{
			print("+++ show unity ad now");
			Invoke("NormalVideo",1.5f);
			// Resetting here keeps adType inside 0..1 between level ends.
			adType = 0;
		}
	}

	public void NormalVideo(){

		#region STARTAPP
		#endregion
	}

	void ShowAd(){
		#region STARTAPPP
		#endregion
	}

	/// <summary>
	/// Restores Instance if OnDisable cleared it, so re-enabling the handler makes it reachable
	/// again.
	/// </summary>
	void OnEnable () {
		if (Instance == null) {
			Instance = this;
		}
		// The stored sound status is used directly as the global listener volume, so a status of 0
		// mutes all audio.
		AudioListener.volume = StaticVariables.iSoundStatus;

		int random = UnityEngine.Random.Range(0,_textures.Length);
	}

	/// <summary>
	/// Clears the static whenever it is set, even if it points at a different handler.
	/// </summary>
	void OnDisable(){
		if (Instance) {
			Instance = null;
		}
	}

	/// <summary>
	/// selectedCarNo is still -1 here, so the OnTriggerCarEnter call inside
	/// SetUnlockButtonVisibility returns at once; the call only updates the panel when it comes
	/// later, after a car has been entered.
	/// </summary>
	void Start () {
		if (adType == 0) {
			#region STARTAPP
			#endregion
		}
		SetUnlockButtonVisibility ();
		SetSocialButtonVisibility ();
		ControlsSet();
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.GamePlay);
		}
	}

	/// <summary>
	/// Names must match the strings the buttons send. The same name acts differently per state:
	/// "Menu" goes to F_Menu from vehicle selection and a win, but to F_Upgrade from pause and a
	/// failure. Any state not listed here, including None, ignores every click. The transitions
	/// below set None before their delays, so repeated taps do nothing until a page sets a real
	/// state again.
	/// </summary>
	public void OnButtonClick (string _btnName) {
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
		}
		Debug.Log ("::" + _btnName);
		switch (StaticVariables.mGameState) {
		case eGameState.VehicleSelection:
			if (_btnName == "Play") {
				// Switching to None before the 0.5 s Invoke means a second Play tap cannot
				// schedule OnPlayClick twice.
				StaticVariables.mGameState = eGameState.None;
				Invoke ("OnPlayClick",0.5f);
			} else if (_btnName == "CoinShop") {
				mPrevState = eGameState.VehicleSelection;
				StaticVariables.mGameState = eGameState.None;
				// The shop starts opening after 0.03 s, slightly before the selection page is
				// hidden at 0.05 s, so no frame passes with neither page on screen.
				StartCoroutine (CloseVehicleSelectionPage (0.05f));
				StartCoroutine (ShowShopPage (0.03f));
			} else if (_btnName == "Free500") {
					#region STARTAPPP
					#endregion
					return;
			} else if (_btnName == "MoreGames") {
				Application.OpenURL("market://search?q=pub:Sample Studio");
			} else if (_btnName == "FreeCash") {
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (CloseVehicleSelectionPage (0.05f));
				StartCoroutine (ShowFreeCashPage (0.03f));
			} else if (_btnName == "Buy") {
				OnBuyClick();
			} else if (_btnName == "VideoUnlock") {
					#region STARTAPPP
					// The unlock progress is counted only when the callback reports true, that is,
					// a completed video.
					AdManager.instance.ShowRewardVideoWithCallback (delegate (bool result) {
						if (result) {
							OnVideoSuccess ();
						}
					});
					#endregion
					return;
			} else if (_btnName == "ShareUnlock") {
					// The share unlock is granted 1 s later without checking any share result.
					Invoke ("OnShareSuccess", 1f);
					return;
			} else if (_btnName == "UnlockVehicles") {
					return;
			} else if (_btnName == "Menu") {
				// LoadingScene reads str_SceneToLoad, so it must be set before the load call, as
				// in every scene change here.
				StaticVariables.str_SceneToLoad = "F_Menu";
				SceneManager.LoadScene ("LoadingScene");
			}
			break;
		case eGameState.FreeCash:
			if (_btnName == "Free500") {
				#region STARTAPPP
				#endregion
			} else if (_btnName == "MoreGames") {
				Application.OpenURL("market://search?q=pub:Sample Studio");
			} else if (_btnName == "Back") {
				StaticVariables.mGameState = eGameState.None;
				// Here the selection page reopens at 0.02 s, before the free cash page begins its
				// exit at 0.1 s.
				StartCoroutine (CloseFreeCashPage (0.1f));
				StartCoroutine (ShowVehicleSelectionPage (0.02f));
			} else if (_btnName == "FreeCashLike") {
					// Each social button refreshes its visibility 1 s after the tap, through
					// Invoke by method name.
					Invoke ("SetSocialButtonVisibility", 1f);
			} else if (_btnName == "FreeCashInsta") {
					Invoke ("SetSocialButtonVisibility", 1f);
			} else if (_btnName == "FreeCashTweet") {
					Invoke ("SetSocialButtonVisibility", 1f);
			} else if (_btnName == "FreeCashYoutube") {
					Invoke ("SetSocialButtonVisibility", 1f);
			} else if (_btnName == "FreeCashVideo") {
				#region STARTAPPP
				#endregion
			}
			break;
		case eGameState.Shop:
			if (_btnName == "Buy1") {

			}else if (_btnName == "Buy2") {

			}else if (_btnName == "Buy3") {

			}else if (_btnName == "Buy4") {

			}else if (_btnName == "Buy5") {
				
			}else if (_btnName == "FreeVideo") {
				#region STARTAPPP
				#endregion
			} else if (_btnName == "Free500") {
				#region STARTAPPP
				#endregion
			} else if (_btnName == "MoreGames") {
				Application.OpenURL("market://search?q=pub:Sample Studio");
			} else if (_btnName == "Back") {
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (CloseShopPage (0.1f));
				// If the shop was opened from any other state, Back only closes it.
				if (mPrevState == eGameState.VehicleSelection) {
					StartCoroutine (ShowVehicleSelectionPage (0.1f));
				}
			}
			break;
		case eGameState.GamePlay:
			if (_btnName == "Pause") {
				// Setting None first stops a second Pause tap from starting another ShowPausePage
				// before the page sets the state to Pause.
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (ShowPausePage ());
			} else if (_btnName == "Camera") {
				_camScript.OnCameraButtonChnageCameraPoint();
			} else if (_btnName == "Controls") {
				ChangeControls();
			}
			break;
		case eGameState.Pause:
				if (_btnName == "Resume") {
					ClosePausePage ();
				} else if (_btnName == "Menu") {
					// timeScale is global and pause sets it to 0, so it must be restored before
					// leaving, or the next scene starts frozen.
					Time.timeScale = 1;
				StaticVariables.isShowLevelsPage = false;
				StaticVariables.str_SceneToLoad = "F_Upgrade";
					SceneManager.LoadScene ("LoadingScene");
			} else if (_btnName == "Retry") {
					Time.timeScale = 1;
					ClosePausePage ();
				// Retry reloads the current scene directly instead of going through LoadingScene.
				Application.LoadLevel(Application.loadedLevelName);
			} else if (_btnName == "MoreGames") {
				Application.OpenURL("market://search?q=pub:Sample Studio");
			}
			break;
		case eGameState.LevelWin:
			if (_btnName == "Menu") {
				StaticVariables.isShowLevelsPage = true;
				StaticVariables.str_SceneToLoad = "F_Menu";
				SceneManager.LoadScene ("LoadingScene");
			} else if (_btnName == "Play") {
				StaticVariables.isShowLevelsPage = true;
				// OnNextClick loads F_Upgrade with comingFrom set to 1.
				OnNextClick();
			} else if (_btnName == "MoreGames") {
				Application.OpenURL("market://search?q=pub:Sample Studio");
			}else if (_btnName == "WhatsAppShare") {
			}else if (_btnName == "FBShare") {
			}else if (_btnName == "Free500") {
				#region STARTAPPP
				#endregion
			}else if (_btnName == "FreeGift") {
				#region STARTAPPP
				#endregion
			}else if (_btnName == "UnlockVehicles") {
			}else if (_btnName == "2X") {
					#region STARTAPPP
					// The reward is doubled only after a completed video.
					AdManager.instance.ShowRewardVideoWithCallback (delegate (bool result) {
						if (result) {
							on2XSuccess ();
						}
					});
					#endregion
			}
			break;
		case eGameState.LevelFailed:
			if (_btnName == "Menu") {
				StaticVariables.isShowLevelsPage = false;
				StaticVariables.str_SceneToLoad = "F_Upgrade";
				SceneManager.LoadScene ("LoadingScene");
			} else if (_btnName == "Retry") {
				// Retry after a failure loads the same F_Upgrade target as Menu.
				StaticVariables.isShowLevelsPage = false;
				StaticVariables.str_SceneToLoad = "F_Upgrade";
				SceneManager.LoadScene ("LoadingScene");
			} else if (_btnName == "MoreGames") {
				Application.OpenURL("market://search?q=pub:Sample Studio");
			} else if (_btnName == "Free500") {
				#region STARTAPPP
				#endregion
			}else if (_btnName == "UnlockLevels") {
			}else if (_btnName == "FreeGift") {
				#region STARTAPPP
				#endregion
			}
			break;
		case eGameState.Rate:
			if (_btnName == "RateNow") {
				// Both answers lead to the same scene change after 1 s.
				Invoke("LoadNextScene",1f);
			} else if (_btnName == "RateLater") {
				Invoke("LoadNextScene",1f);
			}
			break;
		case eGameState.Share:
			if (_btnName == "ShareNow") {
				Invoke("LoadNextScene",1f);
			} else if (_btnName == "ShareLater") {
				Invoke("LoadNextScene",1f);
			}
			break;
		}
	}

	/// <summary>
	/// When the unlock string equals strUnlockedVehiclesRef, both unlock-vehicle buttons are
	/// hidden. Re-running OnTriggerCarEnter for the current car then refreshes its locked or
	/// unlocked panel.
	/// </summary>
	private void SetUnlockButtonVisibility(){
		bool ShareUnlock = false;
		bool VehicleUnlocked = false;
		if (StaticVariables.strUnlockedVehicles == StaticVariables.strUnlockedVehiclesRef) {
			VehicleUnlocked = true;
		}
			if (VehicleUnlocked) {
			btn_UnlockVehicles_VS.SetActive (false);
			btn_UnlockVehicles_LC.SetActive (false);
			if (StaticVariables.mGameState == eGameState.VehicleSelection) {
				OnTriggerCarEnter (selectedCarNo, obj_SelectedVehicle);
			}
		}
		// Hides the unlock-levels offer once every level is unlocked.
		if (StaticVariables.iUnlockLevels == StaticVariables.iTotalLevels) {
			btn_UnlockLevels_LF.SetActive (false);
		}
	}

	/// <summary>
	/// Both fades start from the current alphaVal, so a fade that was cut off continues from its
	/// present value. Each fade is linear over 0.25 s, and iTween calls OnValueChange by name on
	/// every step.
	/// </summary>
	public void FadeIn() {
		iTween.ValueTo (this.gameObject,iTween.Hash("from",alphaVal,"to",1f,"time",0.25f,"easetype",iTween.EaseType.linear,"onupdate","OnValueChange","onupdatetarget",this.gameObject));
	}

	public void FadeOut() {
		iTween.ValueTo (this.gameObject,iTween.Hash("from",alphaVal,"to",0f,"time",0.25f,"easetype",iTween.EaseType.linear,"onupdate","OnValueChange","onupdatetarget",this.gameObject));
	}

	public void OnValueChange(float valChange) {
		alphaVal = valChange;
	}
		
	private void SetSocialButtonVisibility(){
	}

	/// <summary>
	/// Also turns the click animation on the button's parent on or off. The parent must carry
	/// UIButtonClickAnimation, or this line throws.
	/// </summary>
	private void SetPlusButtonState(bool Visibility){
		obj_PlusButton.SetActive (Visibility);
		obj_PlusButton.transform.parent.GetComponent<UIButtonClickAnimation> ().enabled = Visibility;
	}

	/// <summary>
	/// Every show page follows the same pattern: wait, set None, activate the page, then start its
	/// PopUpAnimationHandler entry animation with the state to enter. The plus button is hidden in
	/// the shop and free cash pages and shown on vehicle selection.
	/// </summary>
	IEnumerator ShowShopPage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState (false);
		obj_Shop.SetActive (true);
		StartCoroutine(obj_Shop.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Shop));
	}

	/// <summary>
	/// Only starts the exit animation; this method does not deactivate obj_Shop itself.
	/// </summary>
	IEnumerator CloseShopPage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StartCoroutine(obj_Shop.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	IEnumerator ShowPausePage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.Pause;
		obj_Pause.SetActive(true);
		// With timeScale at 0, WaitForSeconds in any coroutine stops advancing until
		// ClosePausePage restores it.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Restoring the GamePlay state lets Update resume counting _damageVal.
	/// </summary>
	void ClosePausePage(float delay = 0){
		Time.timeScale = 1;
		obj_Pause.SetActive (false);
		StaticVariables.mGameState = eGameState.GamePlay;
	}

	/// <summary>
	/// Shows the level complete page, then computes and animates the win rewards. The counters are
	/// zeroed first so old values do not show during the 0.5 s wait. Coins are added at once,
	/// before the counters finish counting up.
	/// </summary>
	public IEnumerator ShowLCPage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		obj_InGame.SetActive (false);
		Airtime_val.SetActive(false);
		obj_LC.SetActive(true);
		obj_CoinShop.SetActive (true);
		obj_Free500.SetActive (true);
		SetPlusButtonState (false);
		StartCoroutine(obj_LC.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.LevelWin));
		// The "00.000" format pads to two whole digits: 2.345 shows as "02.345 sec".
		txt_AirTimeLC.text = string.Empty + i_AirtimeVal.ToString ("00.000") + " sec";
		ChangeAirTimeRewards (0);
		ChangeLevelRewards (0);
		ChangeDestructionRewards (0);
		ChangeRewards (0);
		yield return new WaitForSeconds (0.5f);
		// Free roam pays a flat 100. In Levels mode, level 5 pays 1000 + 100*5 = 1500; from level
		// 20 on, the 3000 cap applies.
		levelRewards = 100;
		if (StaticVariables.mMode == eMODE.Levels) {
			levelRewards = 1000 + Mathf.CeilToInt (100 * StaticVariables.iCurrentLevel);
		}
		if (levelRewards > 3000) {
			levelRewards = 3000;
		}
		// Air time is worth 100 coins a second, rounded up: 1.5 s gives 150. With 30 destruction
		// seconds (450) and level 5 (1500), the total is 2100.
		airtimeRewards = Mathf.CeilToInt (i_AirtimeVal * 100);
		destructionRewards = _damageVal * 15;
		rewards = airtimeRewards + levelRewards + destructionRewards;
		StaticVariables.iTotalCoins += rewards;
		// The four counters tween in parallel over 1.5 s, each calling its setter by name.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", airtimeRewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeAirTimeRewards", "onupdatetarget", gameObject));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", levelRewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeLevelRewards", "onupdatetarget", gameObject));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", destructionRewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeDestructionRewards", "onupdatetarget", gameObject));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", rewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeRewards", "onupdatetarget", gameObject));
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelComplete);
		}
		// The best-score check applies only in FreeRoam. The stored best defaults to 0, so the
		// first positive reward sets it.
		if (rewards > PlayerPrefs.GetInt ("NEWBEST") && StaticVariables.mMode == eMODE.FreeRoam) {
			obj_bestScore.SetActive (true);
			PlayerPrefs.SetInt ("NEWBEST", rewards);
		}
		// The next level unlocks only when the player finished the highest unlocked level and more
		// levels remain.
		if (StaticVariables.mMode == eMODE.Levels && StaticVariables.iUnlockLevels < StaticVariables.iTotalLevels && StaticVariables.iCurrentLevel == StaticVariables.iUnlockLevels) {
			StaticVariables.iUnlockLevels ++;
		}
		adType ++;
		CheckAdType ();
	}

	/// <summary>
	/// The failure counterpart of ShowLCPage, with lower rates and a lower cap. It does not change
	/// the best score or the level unlocks.
	/// </summary>
	public IEnumerator ShowLFPage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		obj_InGame.SetActive (false);
		Airtime_val.SetActive(false);
		obj_CoinShop.SetActive (true);
		obj_Free500.SetActive (true);
		obj_LF.SetActive(true);
		SetPlusButtonState (false);
		StartCoroutine(obj_LF.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.LevelFailed));
		txt_AirTimeLF.text = string.Empty + i_AirtimeVal.ToString ("00.000") + " sec";
		ChangeAirTimeRewards_LF (0);
		ChangeLevelRewards_LF (0);
		ChangeDestructionRewards_LF (0);
		ChangeRewards_LF (0);
		yield return new WaitForSeconds (0.5f);
		// Level 5 pays 250 + 50*5 = 500; from level 15 on, the 1000 cap applies. Free roam pays
		// 50.
		levelRewards = 50;
		if (StaticVariables.mMode == eMODE.Levels) {
			levelRewards = 250 + Mathf.CeilToInt (50 * StaticVariables.iCurrentLevel);
		}
		if (levelRewards > 1000) {
			levelRewards = 1000;
		}
		// 50 coins per air time second, rounded up: 1.5 s gives 75. Thirty destruction seconds add
		// 300.
		airtimeRewards = Mathf.CeilToInt (i_AirtimeVal * 50);
		destructionRewards = _damageVal * 10;
		rewards = airtimeRewards + levelRewards + destructionRewards;
		StaticVariables.iTotalCoins += rewards;
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", airtimeRewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeAirTimeRewards_LF", "onupdatetarget", gameObject));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", levelRewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeLevelRewards_LF", "onupdatetarget", gameObject));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", destructionRewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeDestructionRewards_LF", "onupdatetarget", gameObject));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", rewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeRewards_LF", "onupdatetarget", gameObject));
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelFail);
		}
		adType ++;
		CheckAdType ();
	}

	/// <summary>
	/// Counts only while in GamePlay, so pause, pages and the intro add nothing to _damageVal.
	/// </summary>
	void Update(){
		if (StaticVariables.mGameState != eGameState.GamePlay) {
			return;
		}
		_fTimerRewardTime += Time.deltaTime;
		if (_fTimerRewardTime > 1f) {
			_damageVal ++;
			// Resetting to 0 drops the overshoot: a frame that lands at 1.02 s starts the next
			// second at 0, losing 0.02 s.
			_fTimerRewardTime = 0;
		}
	}

	/// <summary>
	/// The null check lets scenes without a damage bar call this. Image.fillAmount is kept within
	/// 0..1.
	/// </summary>
	public void UpdateDamageVal(float val){
		if (img_DamageVal != null) {
			img_DamageVal.fillAmount = val;
		}
	}

	/// <summary>
	/// These setters are called by name from the iTween updates above, so renaming them silently
	/// stops the counters.
	/// </summary>
	void ChangeRewards(int Val){
		txt_Rewards.text = string.Empty + Val;
	}

	void ChangeAirTimeRewards(int Val){
		txt_AirTimeRewards.text = string.Empty + Val;
	}

	void ChangeLevelRewards(int Val){
		txt_LevelsRewards.text = string.Empty + Val;
	}

	void ChangeDestructionRewards(int Val){
		txt_DestructionRewards.text = string.Empty + Val;
	}

	void ChangeRewards_LF(int Val){
		txt_Rewards_LF.text = string.Empty + Val;
	}

	void ChangeAirTimeRewards_LF(int Val){
		txt_AirTimeRewards_LF.text = string.Empty + Val;
	}

	void ChangeLevelRewards_LF(int Val){
		txt_LevelsRewards_LF.text = string.Empty + Val;
	}

	void ChangeDestructionRewards_LF(int Val){
		txt_DestructionRewards_LF.text = string.Empty + Val;
	}

	/// <summary>
	/// Adds the same reward a second time, so the level total doubles: 2100 becomes 4200. The win
	/// counter animates from the old to the doubled value, and the 2X button is hidden so the bonus
	/// can be taken only once.
	/// </summary>
	void on2XSuccess(){
		_2XButton.SetActive (false);
		StaticVariables.iTotalCoins += rewards;
		iTween.ValueTo (gameObject, iTween.Hash ("from", rewards, "to", rewards * 2, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeRewards", "onupdatetarget", gameObject));
	}

	void OnNextClick(){
		StaticVariables.comingFrom = 1;
		StaticVariables.str_SceneToLoad = "F_Upgrade";
		SceneManager.LoadScene ("LoadingScene");
	}

	/// <summary>
	/// Outside Levels mode, the target is whatever str_SceneToLoad already holds.
	/// </summary>
	void LoadNextScene(){
		if (StaticVariables.mMode == eMODE.Levels) {
			StaticVariables.isShowLevelsPage = true;
			StaticVariables.str_SceneToLoad = "F_Menu";
		}
		SceneManager.LoadScene ("LoadingScene");
	}

	/// <summary>
	/// Also shows the plus button and obj_CC along with the selection page.
	/// </summary>
	IEnumerator ShowVehicleSelectionPage(float delay = 0f){
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState (true);
		obj_VS.SetActive (true);
		obj_CC.SetActive (true);
		StartCoroutine(obj_VS.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.VehicleSelection));
	}

	/// <summary>
	/// Unlike the show pages, this sets None before the wait.
	/// </summary>
	IEnumerator CloseVehicleSelectionPage(float delay = 0f){
		StaticVariables.mGameState = eGameState.None;
		yield return new WaitForSeconds (delay);
		obj_VS.SetActive (false);
		obj_CC.SetActive (false);
	}

	/// <summary>
	/// Fills the vehicle panel for the car the player walked into. The unlock string, _BuyCost and
	/// _VideoCount are all indexed by carNo-1, so carNo must not exceed their lengths.
	/// </summary>
	public void OnTriggerCarEnter(int carNo,GameObject selecVeh){
		// -1 is passed before any car has been walked into.
		if (carNo < 1) {
			return;
		}
		selectedCarNo = carNo;
		obj_SelectedVehicle = selecVeh;
		// A car counts as unlocked when its character in the string is '1'; car 3 reads index 2.
		bool unlocked = StaticVariables.strUnlockedVehicles [carNo-1] == '1';
		obj_Unlocked.SetActive (unlocked);
		obj_Locked.SetActive (!unlocked);
		if (unlocked) {
			// The car walked into is the one Play drives.
			PlayerPrefs.SetInt ("SelectedVehicle", carNo);
		} else {
			// Car 3 shows _BuyCost[2].
			txt_BuyVal.text = string.Empty + StaticVariables._BuyCost [carNo-1];
			// Shows progress as seen/required, for example "1/3", from the per-car PlayerPrefs
			// counter that OnVideoSuccess increments.
			txt_VideoVal.text = PlayerPrefs.GetInt ("videoSeen_" + carNo, 0) + "/" + StaticVariables._VideoCount [carNo-1];
			// Vehicle index 1 is unlocked by sharing, as OnShareSuccess does, instead of buying.
			obj_ShareUnlockBtn.SetActive (carNo-1 == 1);
			obj_BuyBtn.SetActive (carNo-1 != 1);
		}
	}

	/// <summary>
	/// selectedCarNo and obj_SelectedVehicle keep their values after exit; only the panels hide.
	/// </summary>
	public void OnTriggerCarExit(){
		obj_Locked.SetActive (false);
		obj_Unlocked.SetActive (false);
	}

	/// <summary>
	/// A car without a door point starts play at once. Otherwise the player stands at the door
	/// point, the camera uses the car's fourth camera entry, and the door sequence starts 0.5 s
	/// later. The state is already None from the Play press, so the later GamePlay call goes on to
	/// start play.
	/// </summary>
	private void OnPlayClick(){
		obj_SelectedVehicle = InGameCarHandler.instance.GetCharSelected ();
		StartCoroutine (CloseVehicleSelectionPage ());
		obj_CoinShop.SetActive (false);
		obj_Free500.SetActive (false);
		if (obj_SelectedVehicle.GetComponent<VehicleController> ()._carOpenPos == null) {
			GamePlay ();
		} else {
			_Player.SetActive (true);
			// The door point provides both position and rotation, so the player faces the car's
			// entry direction.
			_Player.transform.position = obj_SelectedVehicle.GetComponent<VehicleController> ()._carOpenPos.position;
			_Player.transform.rotation = obj_SelectedVehicle.GetComponent<VehicleController> ()._carOpenPos.rotation;
			_camScript.gameObject.SetActive (true);
			_camScript.UpdateCameraDistanceVal(obj_SelectedVehicle.GetComponent<VehicleController> ()._cameraVal[3]._fDistance);
			_camScript.UpdateCameraHeightVal(obj_SelectedVehicle.GetComponent<VehicleController> ()._cameraVal[3]._fHeight);
			_camScript.ChangeTarget (obj_SelectedVehicle.transform);
			obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR.SetActive (true);
			Invoke ("PlayOpenDoorAnimation", 0.5f);
		}
	}

	/// <summary>
	/// The Animator needs an "EntryCar" trigger. The door swings to 45 degrees local y starting
	/// after 1 s and taking 1 s, swings back from 3.5 s, and play starts at 5 s. Counting the 0.5 s
	/// waits before OnPlayClick and before this method, play begins 6 s after Play is pressed.
	/// </summary>
	void PlayOpenDoorAnimation(){
		_Player.GetComponent<Animator> ().SetTrigger ("EntryCar");
		iTween.RotateTo (obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR, iTween.Hash ("y", 45, "time", 1f, "islocal", true, "delay", 1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR, iTween.Hash ("y", 0, "time", 1f, "islocal", true, "delay", 3.5f));
		Invoke ("GamePlay",5f);
	}

	/// <summary>
	/// Entering GamePlay makes Update start counting. The driving view reads the car's third camera
	/// entry, so _cameraVal needs at least three entries here and four in OnPlayClick. The help
	/// panel appears only on level 1.
	/// </summary>
	public void ShowInGameAfterLevelsShown(){
		StaticVariables.mGameState = eGameState.GamePlay;
		ShowInGame ();
		if (StaticVariables.iCurrentLevel == 1) {
			mg_HelpObj.SetActive (true);
		}
		if (_Player) {
			_Player.SetActive (false);
		}
		if (obj_SelectedVehicle != null ) {
			// Both the component and its canControl flag are switched on so the car accepts input.
			obj_SelectedVehicle.GetComponent<RCC_CarControllerV3> ().enabled = true;
			obj_SelectedVehicle.GetComponent<RCC_CarControllerV3> ().canControl = true;
		}
		_camScript.gameObject.SetActive (true);
		_camScript.UpdateCameraDistanceVal(obj_SelectedVehicle.GetComponent<VehicleController> ()._cameraVal[2]._fDistance);
		_camScript.UpdateCameraHeightVal(obj_SelectedVehicle.GetComponent<VehicleController> ()._cameraVal[2]._fHeight);
		_camScript.ChangeModeOfCamera (CameraSmoothFollow.eCameraMode.MoveCamera, null);
		_camScript.ChangeTarget (obj_SelectedVehicle.transform);
		if (obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR != null) {
			obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR.SetActive (false);
		}
	}

	/// <summary>
	/// Re-reads the chosen car each time, so obj_SelectedVehicle follows the latest choice.
	/// </summary>
	private void GamePlay(){
		obj_SelectedVehicle = InGameCarHandler.instance.GetCharSelected ();
		// At Awake the scene is still on vehicle selection; after Play (state None) play starts.
		if (StaticVariables.mGameState != eGameState.VehicleSelection) {
			ShowInGameAfterLevelsShown ();
		}
	}

	/// <summary>
	/// With 5000 coins and a cost of 3000, 2000 remain and the car's character becomes '1'. The
	/// string is rebuilt from the edited array, and the panel refresh then saves the car as
	/// selected. Without enough coins, this call is only reached from vehicle selection, so routing
	/// through "CoinShop" plays the click sound and opens the shop.
	/// </summary>
	private void OnBuyClick(){
		if (StaticVariables.iTotalCoins >= StaticVariables._BuyCost [selectedCarNo-1]) {
			StaticVariables.iTotalCoins -= StaticVariables._BuyCost [selectedCarNo-1];
			char[] strArry = StaticVariables.strUnlockedVehicles.ToCharArray();
			strArry[selectedCarNo-1] = '1';
			StaticVariables.strUnlockedVehicles = string.Empty;
			foreach (char c in strArry) {
				StaticVariables.strUnlockedVehicles += c.ToString();
			}
			Debug.Log (":::" + StaticVariables.strUnlockedVehicles);
			OnTriggerCarEnter (selectedCarNo, obj_SelectedVehicle);
		} else {
			OnButtonClick ("CoinShop");
		}
	}

	/// <summary>
	/// The per-car count persists in PlayerPrefs across sessions. With 3 videos required, the third
	/// completed video unlocks the car, and the panel refreshes after every video.
	/// </summary>
	private void OnVideoSuccess(){
		int getCount = PlayerPrefs.GetInt ("videoSeen_" + selectedCarNo, 0) + 1;
		PlayerPrefs.SetInt ("videoSeen_" + selectedCarNo, getCount);
		if (getCount >= StaticVariables._VideoCount[selectedCarNo-1]) {
			char[] strArry = StaticVariables.strUnlockedVehicles.ToCharArray();
			strArry[selectedCarNo-1] = '1';
			StaticVariables.strUnlockedVehicles = string.Empty;
			foreach (char c in strArry) {
				StaticVariables.strUnlockedVehicles += c.ToString();
			}
		}
		OnTriggerCarEnter (selectedCarNo, obj_SelectedVehicle);
	}

	/// <summary>
	/// Always unlocks index 1 (car 2), whichever car is selected, then refreshes the panel for the
	/// selected car.
	/// </summary>
	private void OnShareSuccess(){
		char[] strArry = StaticVariables.strUnlockedVehicles.ToCharArray();
		strArry[1] = '1';
		StaticVariables.strUnlockedVehicles = string.Empty;
		foreach (char c in strArry) {
			StaticVariables.strUnlockedVehicles += c.ToString();
		}
		OnTriggerCarEnter (selectedCarNo, obj_SelectedVehicle);
	}

	private void ShowInGame(){
		obj_InGame.SetActive (true);
	}

	IEnumerator ShowFreeCashPage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState (false);
		SetSocialButtonVisibility ();
		obj_FreeCash.SetActive (true);
		StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.FreeCash));
	}

	IEnumerator CloseFreeCashPage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	IEnumerator ShowRatePage(float delay = 0){
		yield return new WaitForSeconds (delay);
	}

	IEnumerator CloseRatePage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StartCoroutine(obj_Rate.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	IEnumerator ShowSharePage(float delay = 0){
		yield return new WaitForSeconds (delay);
	}

	IEnumerator CloseSharePage(float delay = 0){
		yield return new WaitForSeconds (delay);
		StartCoroutine(obj_Share.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	/// <summary>
	/// Pulses the air time label between its scale and 1.1 every 0.25 s, repeating until
	/// DisableAirTime removes the tween.
	/// </summary>
	public void EnableAirTime(){
		Airtime_val.SetActive (true);
		iTween.ScaleTo (Airtime_val, iTween.Hash ("scale", Vector3.one * 1.1f, "time", 0.25f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Destroying the first iTween component on the label stops the pulse; the scale stays wherever
	/// it was at that moment.
	/// </summary>
	public void DisableAirTime(){
		iTween itw = Airtime_val.GetComponent<iTween> ();
		Destroy (itw);
	}

	public void UpdateAirTime(float val){
		i_AirtimeVal = val;
		// The live label uses "0.000", so 2.345 shows as "2.345 sec", while the result pages pad
		// to two whole digits.
		txt_AirTimeVal.text = string.Empty + val.ToString ("0.000") + " sec";
	}

	public void UpdateProgressBarOfGas(float val){
		_GasImg.fillAmount = val;	
	}

	public void DisableInGameUI(){
		obj_InGame.SetActive (false);
	}

	public void ControlsSet(){
		script_RCC_Mobile.ControlsSet();
	}
	
	public void ChangeControls(){
		script_RCC_Mobile.ChangeControls();
	}

	/// <summary>
	/// Shows the sprite of the mode that is not active. Any other control state leaves the sprite
	/// unchanged.
	/// </summary>
	public void ChangeImage(){
		switch (StaticVariables.mControlState) {
		case eCONTROLS.Steering:
			mImg_btnControl.sprite = msprite_Button;
			break;
		case eCONTROLS.Button:
			mImg_btnControl.sprite = msprite_Steering;
			break;
		}
	}

	public void Close_HelpObj(){
		mg_HelpObj.SetActive (false);
	}

	public void Close_TaskObj(){
		mg_TaskObj.SetActive (false);
	}
}
