/*
 * Drives the main menu's pages. Each UI button calls OnButtonClick with a name, and the action is
 * chosen by that name together with the shared StaticVariables.mGameState. Page changes run as
 * timed coroutines: they set the state to None, which matches no case and so ignores buttons, then
 * close the current page and show the next through its PopUpAnimationHandler, handing it the state
 * the page belongs to. mPrevState remembers which page opened the coin shop so the shop's Back
 * button can return there. While the level page is up, Update polls the SwipeControl index to
 * enable or disable Play, and starting a game fades a full-screen image in with iTween before
 * loading LoadingScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, set again in OnEnable only if empty, and cleared in OnDisable, so other
	/// scripts see null while this object is disabled.
	/// </summary>
	public static UIHandler Instance;
	public Dropdown _langSelec;
	public GameObject spr_SignIn ;
	public GameObject spr_SignOut ;

	public GameObject txt_SoundOn ;
	public GameObject txt_SoundOff ;

	[Header("STORE BUTTONS:")]
	public GameObject btn_UnlockLevels_Store;
	public GameObject btn_UnlockLevels ;
	public GameObject btn_UnlockVehicles_Store ;
	public GameObject btn_UnlockVehicles ;
	public GameObject btn_UnlockAll ;

	public GameObject btn_NoAds ;
	

	/// <summary>
	/// Page that opened the coin shop; only the shop's Back button reads it. Until a transition
	/// into the shop sets it, it holds the enum's default value.
	/// </summary>
	private eGameState mPrevState;

	[Header("PAGES :")]
	public GameObject obj_Menu ;
	public GameObject obj_Settings ;
	public GameObject obj_Store ;
	public GameObject obj_Shop ;
	public GameObject obj_DailyBonus ;

	public GameObject obj_LevelSelect ;
	public GameObject obj_FreeCash ;
	public GameObject obj_Discount ;
	public GameObject obj_Rate1 ;
	public GameObject obj_Rate2 ;
	public GameObject obj_Modes ;
	


	[Header("SOCIAL BUTTONS:")]
	public GameObject btn_Rate ;

	public GameObject obj_PlusButton ;
	public SwipeControl _ctrl;

	public GameObject obj_PlayBtn;

	[Header("DISCOUNT:")]
	public Text txt_DiscountDes ;
	public Text txt_DiscountOldCost ;
	public Text txt_DiscountNewCost ;

	

	[Header("FADE ::")]
	public Image _img;
	/// <summary>
	/// Last swipe index handled by UpdateLevelDetails. Starting at -1 makes the first poll differ
	/// from any index of 0 or more, so the Play button gets its first refresh.
	/// </summary>
	int currentVal = -1;

	/// <summary>
	/// Current alpha of the fade image, shared by both fades; starting at 1 makes Awake's FadeOut
	/// go from fully covered to clear.
	/// </summary>
	private  float alphaVal = 1f;

	void Awake()
	{
		Instance=this;
		// None matches no case in OnButtonClick, so clicks are ignored until a page transition
		// sets a real state.
		StaticVariables.mGameState = eGameState.None;

		FadeOut(); 
	}
	void OnEnable()
	{
		if(Instance==null)
			Instance = this;
		// iSoundStatus is used directly as the listener volume, so a value of 1 plays at full
		// volume and a value of 0 silences all audio.
		AudioListener.volume = StaticVariables.iSoundStatus;
	}
	void OnDisable()
	{
		if(Instance)
			Instance = null;
	}

	// Use this for initialization
	void Start ()
	{
		// Invoke finds the method by its string name, so renaming CheckSignInState stops this call
		// without a compile error.
		Invoke("CheckSignInState" , 0.5f);

		// Runs while the state is still None from Awake, so the level-selection branch inside it
		// does not fire here.
		SetUnlockButtonVisibility();
		SetSocialButtonVisibility();

		checkForSoundButtons();

		// A true flag opens straight on the level page; otherwise the menu opens. Both start with
		// no delay.
		if(StaticVariables.isShowLevelsPage)
		{
			StartCoroutine(ShowLevelsPage(0f));
		}
		else
			StartCoroutine(ShowMenuPage(0f));

		if(SoundsHandler.Instance)
		{
			SoundsHandler.Instance.OnChangeBGSound (eBGSoundSource.Menu);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Polling only in LevelSelection keeps the Play button in step with swiping, with no work
		// done on other pages.
		if(StaticVariables.mGameState == eGameState.LevelSelection)
		{
			UpdateLevelDetails();
		}
	}

	public void OnLangchange(Dropdown val)
	{
		Debug.Log("VAL ::"+val.value+"::: "+val.captionText.text );
	}

	public void OnButtonClick(string _btnName)
	{
Debug.Log("STATE : "+StaticVariables.mGameState+" :: "+_btnName);
		
if(SoundsHandler.Instance)
{
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
}

		// The click sound above plays for every call. States without a case here, such as None
		// during transitions, and names a case does not list, lead to no further action.
		switch(StaticVariables.mGameState)
		{
			case eGameState.Menu :
					if(_btnName == "Play")
					{
						// Leaving the menu follows a fixed pattern: remember the page, block input
						// with None, start the menu's exit after 0.51 s and the next page's entry
						// after 0.55 s, so the new page starts 0.04 s after the old one begins to
						// leave.
						mPrevState = eGameState.Menu;
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseMenuPage(0.51f));
						StartCoroutine(ShowLevelsPage(0.55f));

						
					}
					else if(_btnName == "SignIn")
					{
					}
					else if(_btnName == "LB")
					{
					}
					else if(_btnName == "Ach")
					{
					}
					else if(_btnName == "Settings")
					{
						mPrevState = eGameState.Menu;
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseMenuPage(0.51f));
						StartCoroutine(ShowSettingsPage(0.55f));
						
					}
					else if(_btnName == "Store")
					{
						mPrevState = eGameState.Menu;
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseMenuPage(0.51f));
						StartCoroutine(ShowStorePage(0.55f));

						
					}
					else if(_btnName == "CoinShop")
					{
						mPrevState = eGameState.Menu;
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseMenuPage(0.51f));
						StartCoroutine(ShowShopPage(0.55f));

						
					}
					else if(_btnName == "Free500")
					{
					}
					else if(_btnName == "MoreGames")
					{
					}
					else if(_btnName == "Rate")
					{
						// The rate prompt opens over the menu without closing it, which is why
						// RateNo and RateLater can set the state straight back to Menu.
						StartCoroutine(ShowRate1Page(0f));
					}

					else if(_btnName == "DailyBonusClose")
					{
						// Handled under Menu because the daily bonus page enters with
						// eGameState.Menu; closing it leaves the state unchanged.
						StartCoroutine(CloseDailyBonusPage(0.25f));
					}

					else if(_btnName == "DiscountCancel")
					{
						StartCoroutine(CloseDiscountPage(0.25f));
					}
					else if(_btnName == "Discount")
					{
					}
					break;

			case eGameState.Shop :
					if(_btnName == "Buy1")
					{
					}
					else if(_btnName == "Buy2")
					{
					}
					else if(_btnName == "Buy3")
					{
					}
					else if(_btnName == "Buy4")
					{
					}
					else if(_btnName == "Buy5")
					{
					}
					else if(_btnName == "FreeVideo")
					{
					}
					else if(_btnName == "Free500")
					{
					}
					else if(_btnName == "MoreGames")
					{
					}
					else if(_btnName == "Back")
					{
						
						StaticVariables.mGameState = eGameState.None;
Debug.Log("---- PrevState:::: "+mPrevState);
						// The shop's exit starts at 0.05 s while the previous page appears at 0.02
						// or 0.03 s, so the returning page begins before the shop leaves. If
						// mPrevState is none of the listed pages, only the shop closes.
						StartCoroutine(CloseShopPage(0.05f));
						if(mPrevState == eGameState.Menu)
						{
							StartCoroutine(ShowMenuPage(0.02f));
						}
						else if(mPrevState == eGameState.ModeSelection)
						{
							StartCoroutine(ShowModesPage(0.03f));
						}
						else if(mPrevState == eGameState.Settings)
						{
							StartCoroutine(ShowSettingsPage(0.03f));
						}
						else if(mPrevState == eGameState.Store)
						{
							StartCoroutine(ShowStorePage(0.03f));
						}
						else if(mPrevState == eGameState.LevelSelection)
						{
							StartCoroutine(ShowLevelsPage(0.03f));
						}
					}
					break;

			case eGameState.Store :
					
					if(_btnName == "Levels")
					{
					}
					else if(_btnName == "Vehicles")
					{
					}
					else if(_btnName == "All")
					{
					}
					else if(_btnName == "NoAds")
					{
					}
					else if(_btnName == "Free500")
					{
					}
					else if(_btnName == "MoreGames")
					{
					}
					else if(_btnName == "Back")
					{
						
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseStorePage(0.05f));
						StartCoroutine(ShowMenuPage(0.02f));
					}
					else if(_btnName == "CoinShop")
					{
						mPrevState = eGameState.Store;
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseStorePage(0.05f));
						StartCoroutine(ShowShopPage(0.03f));
					}
					break;

			case eGameState.Rate :

				// Yes swaps the first prompt for the second 0.1 s later; RateNow closes the second
				// prompt after 0.5 s and RateLater closes it at once.
				if(_btnName == "RateYes")
				{
					StaticVariables.mGameState = eGameState.None;
					StartCoroutine(CloseRate1Page(0f));
					StartCoroutine(ShowRate2Page(0.1f));
				}
				else if(_btnName == "RateNo")
				{
					StaticVariables.mGameState = eGameState.Menu;
					StartCoroutine(CloseRate1Page(0f));
				}
				else if(_btnName == "RateNow")
				{
					StaticVariables.mGameState = eGameState.Menu;
					StartCoroutine(CloseRate2Page(0.5f));
				}
				else if(_btnName == "RateLater")
				{
					StaticVariables.mGameState = eGameState.Menu;
					StartCoroutine(CloseRate2Page(0f));
				}

			break;

			case eGameState.Settings :
					
					if(_btnName == "Free500")
					{
					}
					else if(_btnName == "MoreGames")
					{
					}
					else if(_btnName == "Back")
					{
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseSettingsPage(0.05f));
						StartCoroutine(ShowMenuPage(0.02f));
					}
					else if(_btnName == "CoinShop")
					{
						mPrevState = eGameState.Settings;
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseSettingsPage(0.05f));
						StartCoroutine(ShowShopPage(0.03f));
					}
					else if(_btnName == "Promo")
					{
					}
					else if(_btnName == "Sounds")
					{
						// The labels are refreshed 0.1 s later through Invoke, reading
						// iSoundStatus, rather than in this same call.
						SoundsHandler.Instance.ChangeSoundState ();
						Invoke("checkForSoundButtons" , 0.1f);
					}
					break;

			case eGameState.ModeSelection :
					if(_btnName == "Free500")
					{
					}
					else if(_btnName == "MoreGames")
					{
					}
					else if(_btnName == "Back")
					{
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseModesPage(0.05f));
						StartCoroutine(ShowMenuPage(0.02f));
					}
					else if(_btnName == "CoinShop")
					{
						mPrevState = eGameState.ModeSelection;
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseModesPage(0.05f));
						StartCoroutine(ShowShopPage(0.03f));
					}
					else if(_btnName == "Levels")
					{
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseModesPage(0.05f));
						StartCoroutine(ShowLevelsPage(0.03f));
					}
					else if(_btnName == "FreeRoam")
					{
						// Fading the cover in takes 0.25 s and the scene load is invoked at 0.5 s,
						// so the screen is covered before it changes; setting None first blocks
						// further clicks meanwhile.
						StaticVariables.mGameState = eGameState.None;
						FadeIn();
						Invoke("FreeRoamPlay" , 0.5f);
					}
					break;

			case eGameState.LevelSelection :

					if(_btnName == "Free500")
					{
					}
					else if(_btnName == "MoreGames")
					{
					}
					else if(_btnName == "Back")
					{
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseLevelsPage(0.05f));
						StartCoroutine(ShowMenuPage(0.02f));
					}
					else if(_btnName == "CoinShop")
					{
						mPrevState = eGameState.LevelSelection;
						StaticVariables.mGameState = eGameState.None;
						StartCoroutine(CloseLevelsPage(0.05f));
						StartCoroutine(ShowShopPage(0.03f));
					}
					else if(_btnName == "UnlockLevels")
					{
					}
					else if(_btnName == "Play")
					{
						StaticVariables.mGameState = eGameState.None;
						FadeIn();
						// Same fade-then-load timing as FreeRoam, with iCurrentLevel already set
						// by UpdateLevelDetails.
						Invoke("LevelsPlay" , 0.5f);

					}
					break;

		}

	}

	/// <summary>
	/// Leaves the mode and destination in static fields, which survive the scene change, and loads
	/// LoadingScene instead of the game scene directly.
	/// </summary>
	void FreeRoamPlay()
	{
		StaticVariables.mMode = eMODE.FreeRoam;
		StaticVariables.str_SceneToLoad = "Game";
		 SceneManager.LoadScene("LoadingScene");
	}
	void LevelsPlay()
	{
		StaticVariables.mMode = eMODE.Levels;
		StaticVariables.str_SceneToLoad = "Levels";
		 SceneManager.LoadScene("LoadingScene");
	}

	/// <summary>
	/// Exactly one label stays active: an iSoundStatus of 1 shows On, and any other value shows
	/// Off.
	/// </summary>
	void checkForSoundButtons()
	{
		if (StaticVariables.iSoundStatus == 1) {
			txt_SoundOff.SetActive (false);
			txt_SoundOn.SetActive (true);
		} else
		{
			txt_SoundOn.SetActive (false);
			txt_SoundOff.SetActive (true);
		}
	}

	#region SIGNGING IN AND OUT

	/// <summary>
	/// Shows the sign-out sprite in place of the sign-in one; OnSignedOutResponse does the reverse.
	/// </summary>
	public void OnSignedInResponse()
	{
		spr_SignIn.SetActive(false);
		spr_SignOut.SetActive(true);
	}
	public void OnSignedOutResponse()
	{
		spr_SignIn.SetActive(true);
		spr_SignOut.SetActive(false);
	}
	#endregion

	#region UNLOCK SECTION :
	void CheckSignInState()
	{
	}

	/// <summary>
	/// Levels count as complete when the unlocked count equals the total, and vehicles when the
	/// unlocked-vehicle string equals its reference string. For example, 20 of 20 levels hides both
	/// level unlock buttons, while UnlockAll is hidden only when vehicles are complete too. This
	/// method only hides buttons, and it does not touch btn_UnlockVehicles.
	/// </summary>
	void SetUnlockButtonVisibility()
	{
		bool tLevels = false;
		bool tVehicles = false;
		if (StaticVariables.strUnlockedVehicles == StaticVariables.strUnlockedVehiclesRef)
		{
			tVehicles = true;
		}

		if (StaticVariables.iUnlockLevels == StaticVariables.iTotalLevels)
		{
			tLevels = true;
		}

		if (tLevels)
		{
			btn_UnlockLevels.SetActive(false); 
			btn_UnlockLevels_Store.SetActive(false); 
			// On the level page, currentVal is set to the unlock count, and the level objects'
			// opacity is recomputed through the Example3DObjectCharacter on the swipe control's
			// object.
			if(StaticVariables.mGameState == eGameState.LevelSelection)
			{
				currentVal = StaticVariables.iUnlockLevels;
				_ctrl.GetComponent<Example3DObjectCharacter>().SetOpacityBasedOnEnabledLevels();
			}
		}

		if (tVehicles)
		{
			btn_UnlockVehicles_Store.SetActive(false); 
		}

		if (tLevels && tVehicles)
		{
			btn_UnlockAll.SetActive(false); 
		}
	}
	#endregion

	void SetSocialButtonVisibility()
	{
	}


	/// <summary>
	/// Also switches the click animation on the plus button's parent, which must carry a
	/// UIButtonClickAnimation. The shop and free-cash pages hide it, and the other pages that call
	/// this show it.
	/// </summary>
	void SetPlusButtonState(bool Visibility)
	{
		obj_PlusButton.SetActive(Visibility);
		obj_PlusButton.transform.parent.GetComponent<UIButtonClickAnimation>().enabled = Visibility;
	}

	IEnumerator ShowMenuPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		// Each Show method sets None first so no clicks are handled while the page animates in;
		// the entry animation receives the state this page stands for.
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState(true);
		obj_Menu.SetActive (true);
		StartCoroutine(obj_Menu.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.Menu));
		SetSocialButtonVisibility();

		// Waits 1 s after the menu opens. The daily bonus then pops up only if one is available
		// and not yet claimed (claimed state 0), and the menu still has input.
		yield return new WaitForSeconds(1f);
		if(DailyBonusScript1.isDailyBonusAvaliable && StaticVariables.mGameState == eGameState.Menu)
		{
			if(DailyBonusScript1.i_DailyBonusClaimedState == 0)
			{
			StartCoroutine(ShowDailyBonusPage());
			}
		}
	}

	IEnumerator CloseMenuPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		// Only starts the exit animation; this method does not deactivate obj_Menu itself.
		StartCoroutine(obj_Menu.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}

	IEnumerator ShowModesPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState(true);
		obj_Modes.SetActive (true);
		StartCoroutine(obj_Modes.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.ModeSelection));
	}

	IEnumerator CloseModesPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Modes.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}

	IEnumerator ShowLevelsPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState(true);
		obj_LevelSelect.SetActive (true);
		StartCoroutine(obj_LevelSelect.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.LevelSelection));
	}

	IEnumerator CloseLevelsPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_LevelSelect.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}

	/// <summary>
	/// The swipe index is 0-based and levels are 1-based: index 4 selects level 5, which is
	/// playable only if iUnlockLevels is at least 5. Work happens only when the index changes.
	/// </summary>
	void UpdateLevelDetails()
	{

		if(currentVal != _ctrl.currentValue)
		{
			currentVal = _ctrl.currentValue ;
			StaticVariables.iCurrentLevel = currentVal+1;
			if(StaticVariables.iCurrentLevel <= StaticVariables.iUnlockLevels)
			{
				obj_PlayBtn.GetComponent<Image>().color = Color.green;
				obj_PlayBtn.GetComponent<Button>().enabled = true;
				obj_PlayBtn.GetComponent<Button>().interactable = true ;
				obj_PlayBtn.GetComponent<Image>().raycastTarget = true ;
				obj_PlayBtn.GetComponent<UIButtonClickAnimation>().enabled = true ;
			}
			else
			{
				// Color.white*0.5f scales alpha too, giving (0.5, 0.5, 0.5, 0.5), so a locked
				// button is grey and half transparent. Disabling the Button, its raycast target
				// and its click animation keeps it from reacting at all.
				obj_PlayBtn.GetComponent<Image>().color = Color.white*0.5f;
				obj_PlayBtn.GetComponent<Button>().enabled = false;
				obj_PlayBtn.GetComponent<Button>().interactable = false ;
				obj_PlayBtn.GetComponent<Image>().raycastTarget = false ;
				obj_PlayBtn.GetComponent<UIButtonClickAnimation>().enabled = false ;
			}
 		}
	}

	IEnumerator ShowShopPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState(false);
		obj_Shop.SetActive (true);
		StartCoroutine(obj_Shop.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.Shop));
	}

	IEnumerator CloseShopPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Shop.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}



	IEnumerator ShowStorePage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState(true);
		obj_Store.SetActive (true);
		StartCoroutine(obj_Store.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.Store));
	}

	IEnumerator CloseStorePage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Store.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}

	/// <summary>
	/// The plus button is left as it is, and the page enters with eGameState.Menu, so its close
	/// button is handled in the Menu case.
	/// </summary>
	IEnumerator ShowDailyBonusPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		obj_DailyBonus.SetActive (true);
		StartCoroutine(obj_DailyBonus.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.Menu));
	}

	IEnumerator CloseDailyBonusPage(float delay = 0.1f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_DailyBonus.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}

	/// <summary>
	/// Like the shop, this page hides the plus button and its click animation.
	/// </summary>
	IEnumerator ShowFreeCashPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState(false);
		obj_FreeCash.SetActive (true);
		StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.FreeCash));
	}

	IEnumerator CloseFreeCashPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}

	IEnumerator ShowSettingsPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState(true);
		obj_Settings.SetActive (true);
		StartCoroutine(obj_Settings.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.Settings));
	}

	IEnumerator CloseSettingsPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Settings.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}




	#region Discount ::

	IEnumerator ShowDiscountPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
	}

	IEnumerator CloseDiscountPage(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Discount.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}

	#endregion


	IEnumerator ShowRate1Page(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		obj_Rate1.SetActive (true);
		StartCoroutine(obj_Rate1.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.Rate));
	}

	IEnumerator CloseRate1Page(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Rate1.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
	}

	IEnumerator ShowRate2Page(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState = eGameState.None;
		obj_Rate2.SetActive (true);
		StartCoroutine(obj_Rate2.GetComponent<PopUpAnimationHandler>().EntryAnimation (eGameState.Rate));
	}

	IEnumerator CloseRate2Page(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Rate2.GetComponent<PopUpAnimationHandler>().ExitAnimation ());
		// Social buttons are refreshed after the second rate prompt closes.
		SetSocialButtonVisibility();
	}

#region FADE METHODS ::
	/// <summary>
	/// Tweens from the current alphaVal, not from 0, so a fade started midway continues from where
	/// the image is, and the 0.25 s duration holds whatever the start. For example, from 0.4 the
	/// alpha rises linearly to 1 in 0.25 s.
	/// </summary>
	public void FadeIn()
	{
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", alphaVal, 
			"to",1f, 
			"time", 0.25f, 
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnValueChange",
			"onupdatetarget",gameObject));
	}
	public void FadeOut()
	{
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", alphaVal, 
			"to",0f, 
			"time", 0.25f, 
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnValueChange",
			"onupdatetarget",gameObject));
	}
	/// <summary>
	/// iTween calls this by name on every update of the tween, so its name and its public float
	/// parameter must stay as they are. Only the alpha of _img changes; its RGB is kept.
	/// </summary>
	public void OnValueChange(float valChange)
	{
		alphaVal = valChange;
		_img.color = new Color(_img.color.r , _img.color.g , _img.color.b , alphaVal);
	}

#endregion
	
}
