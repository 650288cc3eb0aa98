/*
 * Drives the stunt game through its menu, level, garage and driving scenes as a player would, then
 * checks the reward, unlock and navigation rules the screens depend on. Each test loads a scene
 * with Start and feeds Run text commands that enter triggers, call button handlers, drag, press,
 * hit or wait. The tests then read UI state through Shown and Get and game state through
 * StaticVariables and PlayerPrefs. Some tests also match against the text that Run returns, such
 * as the "[scene] Name" entries written when a scene loads. Drive and Menu are the shared entry
 * sequences, and the waits in them are long enough for the door sequence and the bonus popup to
 * settle.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The stunt game run through the player, then the rules they rest on.
/// </summary>
public class StuntGameTests : PlayTest
{
	/// <summary>Walks the character into car N and plays it: Play, the door sequence, then play.</summary>
	string Drive (int car)
	{
		// The seven-second wait covers the Play sequence. VehicleChoice shows the character and
		// door still visible after 1 second and gone after 6 more, so callers can assume the car
		// is controllable once this returns.
		return Run ("enter Car" + car + " MyChar", "call InGameUIHandler.OnButtonClick Play", "wait 7");
	}

	/// <summary>F_Menu with the day's bonus already claimed, so its popup stays away.</summary>
	void Menu ()
	{
		Start ("F_Menu");
		// The claimed state is set right after the scene starts and before the one-second wait.
		// This keeps the daily popup from opening, which MenuPages shows happening within two
		// seconds of an unclaimed start.
		DailyBonusScript1.i_DailyBonusClaimedState = 1;
		Run ("wait 1");
	}

	/// <summary>
	/// Joins the text of several labels with single spaces so one assertion can check them
	/// together. A label that itself contains a space, such as "sec", simply adds more words to the
	/// joined string.
	/// </summary>
	static string Texts (params string[] names)
	{
		return string.Join (" ", Array.ConvertAll (names, n => Get<Text> (n).text));
	}

	/// <summary>The first start's bonus popup and its close, the sound toggle, the rate popups.</summary>
	[Fact]
	public void MenuPages ()
	{
		Start ("F_Menu");
		// On a first start the bonus is unclaimed, so the popup is up within two seconds, offering
		// 100.
		Run ("wait 2");
		Assert.True (Shown ("DailyBonusPage"));
		Assert.Equal ("100", Get<Text> ("BonusText").text);
		// The claim runs before the close. Closing alone is not what these steps exercise, and the
		// popup is expected to stay down afterwards.
		Run ("call DailyBonusScript1.DailyFunction ClaimBtn", "wait 2", "call UIHandler.OnButtonClick DailyBonusClose", "wait 1");
		Assert.False (Shown ("DailyBonusPage"));
		Run ("call UIHandler.OnButtonClick Settings", "wait 1.2", "call UIHandler.OnButtonClick Sounds", "wait 0.5");
		Assert.True (Shown ("SoundOff"));
		Assert.False (Shown ("SoundOn"));
		// The sound toggle keeps the stored SoundStatus and AudioListener.volume in step: 0 and 0
		// when muted, 1 and 1 when on.
		Assert.Equal ((0, 0f), (PlayerPrefs.GetInt ("SoundStatus"), AudioListener.volume));
		Run ("call UIHandler.OnButtonClick Sounds", "wait 0.5");
		Assert.True (Shown ("SoundOn"));
		Assert.Equal ((1, 1f), (PlayerPrefs.GetInt ("SoundStatus"), AudioListener.volume));
		Run ("call UIHandler.OnButtonClick Back", "wait 1.2", "call UIHandler.OnButtonClick Rate", "wait 1");
		Assert.True (Shown ("Rate1Page"));
		Run ("call UIHandler.OnButtonClick RateNo", "wait 1");
		Assert.False (Shown ("Rate1Page"));
		// RateNo closes the first popup outright, while RateYes swaps it for the second one.
		// Neither path changes the game state away from Menu.
		Run ("call UIHandler.OnButtonClick Rate", "wait 1", "call UIHandler.OnButtonClick RateYes", "wait 1");
		Assert.False (Shown ("Rate1Page"));
		Assert.True (Shown ("Rate2Page"));
		Run ("call UIHandler.OnButtonClick RateLater", "wait 1");
		Assert.False (Shown ("Rate2Page"));
		Assert.Equal (eGameState.Menu, StaticVariables.mGameState);
	}

	/// <summary>Locked levels are dim, a drag to one disables Play, the carousel stops at level 1, Play loads Levels.</summary>
	[Fact]
	public void LevelCarousel ()
	{
		Menu ();
		Run ("call UIHandler.OnButtonClick Play", "wait 1.5");
		// Only level 1 is open at first, so level 2's image is drawn at half alpha.
		Assert.Equal ((1f, 0.5f), (Get<Image> ("LevelImage1").color.a, Get<Image> ("LevelImage2").color.a));
		// A leftward drag of 200 moves the carousel to level 2. Because that level is locked, the
		// Play button is both disabled and non-interactable.
		Run ("drag -200");
		Button play = Get<Button> ("PlayButton");
		Assert.Equal ((2, false, false), (StaticVariables.iCurrentLevel, play.enabled, play.interactable));
		// Two rightward drags from level 2 end on level 1, not level 0, so the carousel stops at
		// the first level.
		Run ("drag 200", "drag 200");
		Assert.Equal ((1, true, true), (StaticVariables.iCurrentLevel, play.enabled, play.interactable));
		// The pattern uses [\s\S]* so it can span line breaks: the loading scene must appear
		// somewhere before the Levels scene entry in the returned text.
		Assert.Matches ("LoadingScene[\\s\\S]*\\[scene\\] Levels", Run ("call UIHandler.OnButtonClick Play", "wait 1"));
	}

	/// <summary>A locked car's price and videos, the shop pages and their Back, video and share unlocks, Play's door sequence, Menu.</summary>
	[Fact]
	public void VehicleChoice ()
	{
		Start ("Levels");
		Run ("enter Car3 MyChar");
		Assert.True (Shown ("Locked"));
		// Car 3 starts locked, priced at 3000, with none of its two unlock videos watched.
		Assert.Equal ("3000 0/2", Texts ("BuyPrice", "VideoCount"));
		Run ("call InGameUIHandler.OnButtonClick CoinShop", "wait 1");
		Assert.True (Shown ("ShopPage"));
		Run ("call InGameUIHandler.OnButtonClick Back", "wait 1", "call InGameUIHandler.OnButtonClick FreeCash", "wait 1");
		Assert.True (Shown ("FreeCashPage"));
		Assert.False (Shown ("ShopPage"));
		// VideoUnlock counts one video per call and returns to the vehicle selection page. The
		// second call at 2 of 2 unlocks the car.
		Run ("call InGameUIHandler.OnButtonClick Back", "wait 1", "call InGameUIHandler.OnButtonClick VideoUnlock");
		Assert.True (Shown ("VehicleSelectionPage"));
		Assert.False (Shown ("FreeCashPage"));
		Assert.Equal ("1/2", Get<Text> ("VideoCount").text);
		Run ("call InGameUIHandler.OnButtonClick VideoUnlock");
		Assert.True (Shown ("Unlocked"));
		// Leaving car 3's trigger before entering car 2's lets the second car's own page and share
		// button show.
		Run ("exit Car3 MyChar", "enter Car2 MyChar");
		Assert.True (Shown ("ShareUnlockButton"));
		Run ("call InGameUIHandler.OnButtonClick ShareUnlock", "wait 1.1");
		// The unlocked-vehicle flags are a 36-character string of '0' and '1'. After the share,
		// the first three positions are set, which includes car 3 opened by videos and car 2
		// opened by the share.
		Assert.Equal ("111" + new string ('0', 33), StaticVariables.strUnlockedVehicles);
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedVehicle"));
		Run ("call InGameUIHandler.OnButtonClick Play", "wait 1");
		Assert.True (Shown ("MyChar") && Shown ("Car2Door"));
		// One second plus six covers the door sequence. After it the character and door are
		// hidden, the HUD is up, the camera follows car 2 and the car takes input.
		Run ("wait 6");
		Assert.False (Shown ("MyChar") || Shown ("Car2Door"));
		Assert.True (Shown ("InGameHud"));
		Assert.Same (Find ("Car2").transform, Get<CameraSmoothFollow> ("GameCamera").target);
		Assert.True (Get<RCC_CarControllerV3> ("Car2").enabled && Get<RCC_CarControllerV3> ("Car2").canControl);
		Start ("Levels");
		Assert.Contains ("[scene] F_Menu", Run ("call InGameUIHandler.OnButtonClick Menu", "wait 1"));
	}

	/// <summary>The zones set camera and car limits, boosters, helicopter, air time, props, the helicopter hit, damage.</summary>
	[Fact]
	public void Driving ()
	{
		Start ("Levels");
		Drive (1);
		CameraSmoothFollow cam = Get<CameraSmoothFollow> ("GameCamera");
		RCC_CarControllerV3 car = Get<RCC_CarControllerV3> ("Car1");
		// Entering a zone trigger must set the camera distance and height together with the car's
		// top speed, minimum engine RPM and torque. This local helper enters the zone and checks
		// all five at once.
		void Zone (string zone, float distance, float height, float maxspeed, float minRPM, float torque)
		{
			Run ("enter Car1 " + zone);
			Assert.Equal ((distance, height, maxspeed, minRPM, torque), (cam.distance, cam.height, car.maxspeed, car.minEngineRPM, car.engineTorque));
		}
		Zone ("RampEntryCamera", 7f, 4f, 250f, 1000f, 2000f);
		Zone ("RampExitCamera", 7f, 2.5f, 300f, 2000f, 4000f);
		Zone ("CircelEntry", 7f, 2.5f, 500f, 4000f, 8000f);
		Zone ("CircelExit", 7f, 2.5f, 300f, 2000f, 4000f);
		Zone ("CameraGoAway_Speed_Max_400", 12f, 4f, 400f, 2000f, 6000f);
		Zone ("ShowVerticalRamp", 11f, 4.5f, 200f, 2000f, 6000f);
		// Once passed, the vertical ramp zone removes its own object, so a later Find returns
		// null.
		Assert.Null (Find ("ShowVerticalRamp"));
		Run ("enter Car1 Boosters_on", "enter Car1 HeliTrigger", "wait 1");
		Assert.True (Get<ParticleSystem> ("Car1BoosterL").isPlaying);
		Assert.True (Find ("Helicopter").transform.position.x > 0f);
		// The minimum RPM is written as 2000f / 1.5f so the expected float is the same rounded
		// quotient, about 1333.33, that exact equality needs.
		Zone ("JumpEntryCamera", 18f, 8f, 200f, 2000f / 1.5f, 3000f);
		Run ("wait 2");
		Assert.True (Shown ("AirTime"));
		// After the jump zone and two seconds, the air-time panel shows "2.020 sec". The hit with
		// the ball that follows must leave this reading unchanged.
		Assert.Equal ("2.020 sec", Get<Text> ("AirTimeText").text);
		Find ("Car1").GetComponent<Rigidbody> ().velocity = new Vector3 (0f, 0f, 10f);
		Run ("hit Car1 SoccerBall", "wait 1");
		Assert.Equal ("2.020 sec", Get<Text> ("AirTimeText").text);
		// Air time is measured from the jump zone to the ground hit. Re-entering the zone and
		// landing a second later gives "1.040 sec".
		Run ("enter Car1 JumpEntryCamera", "hit Car1 Ground", "wait 1");
		Assert.Equal ("1.040 sec", Get<Text> ("AirTimeText").text);
		// The ball, hit by a car moving at 10 along z, ends at 20 along z.
		Assert.Equal (new Vector3 (0f, 0f, 20f), Get<Rigidbody> ("SoccerBall").velocity);
		Run ("hit Car1 Helicopter");
		Assert.True (Shown ("Car1Fire"));
		// Hitting the helicopter sets the car on fire and sends it back at 5 along z.
		Assert.Equal (new Vector3 (0f, 0f, -5f), Find ("Car1").GetComponent<Rigidbody> ().velocity);
		InGameUIHandler ui = Get<InGameUIHandler> ("UI");
		int damage = ui._damageVal;
		Run ("wait 10");
		// While burning, damage rises by about one point a second. The range of 9 to 10 over ten
		// seconds allows for where the waits fall against the ticks.
		Assert.InRange (ui._damageVal - damage, 9, 10);
	}

	/// <summary>The finish pays level, air time and damage, opens level 2; 2X pays again; Play and Menu leave.</summary>
	[Theory]
	[InlineData ("Play", "F_Upgrade", "UpgradePage")]
	[InlineData ("Menu", "F_Menu", "LevelSelectPage")]
	public void Finish (string button, string scene, string page)
	{
		Start ("Levels");
		Drive (1);
		// Jumping, hitting the ball and reaching the finish must write the "---- Calling LC" line,
		// the level-complete call, to the returned text.
		Assert.Contains ("---- Calling LC", Run ("enter Car1 JumpEntryCamera", "wait 1", "hit Car1 SoccerBall", "enter Car1 Finish"));
		Assert.True (Shown ("FinishView"));
		Run ("wait 6");
		// The level 1 win pays 1000 + 100 × 1 = 1100, plus 102 for 1.02 seconds of air time, plus
		// 15 for one damage point. The total of 1217 is credited from zero coins, and level 2
		// opens.
		Assert.Equal ("1217 1100 102 15 01.020 sec", Texts ("Rewards", "LevelRewards", "AirTimeRewards", "DestructionRewards", "AirTimeLC"));
		Assert.Equal ((1217, 2), (StaticVariables.iTotalCoins, StaticVariables.iUnlockLevels));
		// 2X credits the reward again, 1217 × 2 = 2434, and hides its own button so it can be used
		// only once.
		Run ("call InGameUIHandler.OnButtonClick 2X", "wait 2");
		Assert.Equal ("2434", Get<Text> ("Rewards").text);
		Assert.False (Shown ("2XButton"));
		Assert.Equal (2434, StaticVariables.iTotalCoins);
		Assert.Contains ("[scene] " + scene, Run ("call InGameUIHandler.OnButtonClick " + button, "wait 2"));
		Assert.True (Shown (page));
	}

	/// <summary>The fail zone sets the car on fire, the failed page pays and opens nothing; Menu and Retry go to the garage.</summary>
	[Theory]
	[InlineData ("Menu")]
	[InlineData ("Retry")]
	public void FailZone (string button)
	{
		Start ("Levels");
		Drive (1);
		Run ("enter Car1 LevelFail");
		Assert.True (Shown ("Car1Fire"));
		Run ("wait 6");
		Assert.True (Shown ("LevelFailedPage"));
		// A level 1 fail pays 250 + 50 × 1 = 300, with no air time and no damage, so the total is
		// 300.
		Assert.Equal ("300 300 00.000 sec", Texts ("RewardsLF", "LevelRewardsLF", "AirTimeLF"));
		// A fail credits coins but leaves the open-level count at 1.
		Assert.Equal ((300, 1), (StaticVariables.iTotalCoins, StaticVariables.iUnlockLevels));
		Assert.Contains ("[scene] F_Upgrade", Run ("call InGameUIHandler.OnButtonClick " + button, "wait 2"));
	}

	/// <summary>Controls and its icon, Camera, Pause and Resume, Retry, Menu from the pause page.</summary>
	[Fact]
	public void PauseAndHud ()
	{
		Start ("Levels");
		Drive (1);
		Assert.True (Shown ("SteeringWheel"));
		Assert.False (Shown ("PedalButtons"));
		// ChangeImage is called alongside Controls so the button's icon updates too. ControlState
		// 1 swaps the steering wheel for pedals, and the icon then shows steering as the option to
		// switch back to.
		Run ("call InGameUIHandler.OnButtonClick Controls", "call InGameUIHandler.ChangeImage");
		Assert.False (Shown ("SteeringWheel"));
		Assert.True (Shown ("PedalButtons"));
		Assert.Equal ((1, "SteeringIcon"), (PlayerPrefs.GetInt ("ControlState"), Get<Image> ("ControlsButton").sprite.name));
		Run ("call InGameUIHandler.OnButtonClick Camera");
		CameraSmoothFollow cam = Get<CameraSmoothFollow> ("GameCamera");
		// The camera button puts the camera at distance 7 and height 2.5, the same values the ramp
		// exit zone sets.
		Assert.Equal ((7f, 2.5f), (cam.distance, cam.height));
		Run ("call InGameUIHandler.OnButtonClick Pause", "wait 1");
		Assert.True (Shown ("PausePage"));
		Assert.Equal (0f, Time.timeScale);
		Run ("call InGameUIHandler.OnButtonClick Resume");
		Assert.False (Shown ("PausePage"));
		Assert.Equal (1f, Time.timeScale);
		// Retry from the pause page reloads Levels and returns to vehicle selection, so Drive is
		// needed again before the next pause.
		Assert.Contains ("[scene] Levels", Run ("call InGameUIHandler.OnButtonClick Pause", "call InGameUIHandler.OnButtonClick Retry", "wait 1"));
		Assert.True (Shown ("VehicleSelectionPage"));
		Drive (1);
		Assert.Contains ("[scene] F_Upgrade", Run ("call InGameUIHandler.OnButtonClick Pause", "call InGameUIHandler.OnButtonClick Menu", "wait 1"));
		// Pause sets the time scale to 0, and leaving by Menu must restore it to 1 for the next
		// scene.
		Assert.Equal (1f, Time.timeScale);
	}

	/// <summary>Share unlock of vehicle 1, next and previous, buy with and without coins, Store, the level page, Back to F_Menu.</summary>
	[Fact]
	public void Garage ()
	{
		// Writes tab-separated name, type and value lines to the prefs path before the scene
		// starts. The garage therefore opens with 4000 coins, vehicle 2 selected and two levels
		// open.
		File.WriteAllText (prefs, "TotalMoney\tint\t4000\nSelectedVehicle\tint\t2\nUnlockedLevels\tint\t2\n");
		Start ("F_Upgrade");
		Run ("wait 1.5");
		Assert.True (Shown ("Vehicle1") && Shown ("ShareButton"));
		Run ("call UpgradeManager.OnBtnClick Btn_FBShare", "wait 1.5");
		Assert.True (Shown ("PlayButton"));
		Assert.False (Shown ("ShareButton"));
		Run ("call UpgradeManager.OnBtnClick Btn_NextUpgrade", "wait 1.5");
		Assert.Equal ("3000", Get<Text> ("VehicleCost").text);
		// Buying the 3000 car with 4000 coins succeeds, leaves 1000 and sets the third vehicle
		// flag.
		Assert.Contains ("---- Purchase  Success", Run ("call UpgradeManager.OnBtnClick Bnt_Buy", "wait 1.5"));
		Assert.True (Shown ("PlayButton"));
		Assert.Equal ("1000", Get<Text> ("TotalCoins").text);
		Assert.Equal ("111" + new string ('0', 33), StaticVariables.strUnlockedVehicles);
		Run ("call UpgradeManager.OnBtnClick Btn_NextUpgrade", "wait 1.5");
		Assert.Equal ("4000", Get<Text> ("VehicleCost").text);
		// With 1000 coins against a 4000 price, Buy takes the in-app purchase path instead and the
		// coins stay at 1000.
		Assert.Contains ("----  Call Inapp Purchase", Run ("call UpgradeManager.OnBtnClick Bnt_Buy"));
		Assert.Equal (1000, StaticVariables.iTotalCoins);
		Run ("call UpgradeManager.OnBtnClick Btn_PrevUpgrade", "wait 1.5");
		Assert.True (Shown ("Vehicle2"));
		Assert.False (Shown ("Vehicle3"));
		Run ("call UpgradeManager.OnBtnClick Btn_Store", "wait 1");
		Assert.True (Shown ("StorePage"));
		Run ("call UpgradeManager.OnBtnClick Btn_LSBack", "wait 1.5");
		// From the store, Btn_LSBack slides the upgrade panel back to x = 0.
		Assert.Equal (0f, Get<RectTransform> ("UpgradePagePanel").anchoredPosition.x);
		Run ("call UpgradeManager.OnBtnClick Btn_Play", "wait 1.5");
		Assert.False (Shown ("StorePage"));
		// Only Lock3 shows because the seeded prefs open two levels.
		Assert.False (Shown ("Lock2"));
		Assert.True (Shown ("Lock3"));
		Assert.Contains ("[scene] Levels", Run ("call LevelSelectionHandler.OnLevelClick 2", "wait 1"));
		Assert.Equal (2, StaticVariables.iCurrentLevel);
		Start ("F_Upgrade");
		Assert.Contains ("[scene] F_Menu", Run ("call UpgradeManager.OnBtnClick Btn_UpBack", "wait 1"));
	}

	/// <summary>UpdateCoinCount, the fades, the click shake, TweenHandler slide, scale, fill and alpha in and out, the plus button.</summary>
	[Fact]
	public void UiEffects ()
	{
		Menu ();
		Assert.Equal ("100", Get<Text> ("Coins").text);
		StaticVariables.iTotalCoins = 250;
		// The coin label follows iTotalCoins within 0.02 seconds, with no call needed.
		Run ("wait 0.02");
		Assert.Equal ("250", Get<Text> ("Coins").text);
		Image fade = Get<Image> ("Fade");
		Assert.Equal (0f, fade.color.a);
		Run ("call UIHandler.FadeIn", "wait 0.5");
		Assert.Equal (1f, fade.color.a);
		Run ("call UIHandler.FadeOut", "wait 0.5");
		Assert.Equal (0f, fade.color.a);
		Assert.Equal (0f, Get<RectTransform> ("MenuPagePanel").anchoredPosition.x);
		UIButtonClickAnimation click = Get<UIButtonClickAnimation> ("CoinBar");
		// Pressing the coin bar scales it away from one, and it returns to exactly one within
		// about 0.12 seconds.
		Run ("press CoinBar", "wait 0.02");
		Assert.NotEqual (Vector3.one, click.transform.localScale);
		Run ("wait 0.1");
		Assert.Equal (Vector3.one, click.transform.localScale);
		Run ("call UIHandler.OnButtonClick Settings", "wait 1.2");
		Assert.False (Shown ("MenuPage"));
		Transform panel = Find ("SettingsPagePanel").transform;
		Assert.Equal (1f, panel.localScale.y);
		// Back shrinks the settings panel to zero height within 0.3 seconds but keeps the page
		// active. The page is deactivated, and the menu panel restored to x = 0, only after the
		// further second.
		Run ("call UIHandler.OnButtonClick Back", "wait 0.3");
		Assert.Equal (0f, panel.localScale.y);
		Assert.True (Shown ("SettingsPage"));
		Run ("wait 1");
		Assert.False (Shown ("SettingsPage"));
		Assert.Equal ((true, 0f), (Shown ("MenuPage"), Get<RectTransform> ("MenuPagePanel").anchoredPosition.x));
		Run ("call UIHandler.OnButtonClick Store", "wait 1.2");
		Assert.Equal (1f, Get<Image> ("StorePagePanel").color.a);
		Run ("call UIHandler.OnButtonClick CoinShop", "wait 1.2");
		// Opening the coin shop from the store fades the store panel to alpha 0 and fills the shop
		// panel to 1.
		Assert.Equal ((0f, 1f), (Get<Image> ("StorePagePanel").color.a, Get<Image> ("ShopPagePanel").fillAmount));
		// While the shop is open, the plus button is hidden and the coin bar's click animation is
		// disabled. Both come back only after backing out of the shop and then the store.
		Assert.False (Shown ("PlusButton") || click.enabled);
		Run ("call UIHandler.OnButtonClick Back", "wait 1.2");
		Assert.Equal (0f, Get<Image> ("ShopPagePanel").fillAmount);
		Run ("call UIHandler.OnButtonClick Back", "wait 1.2");
		Assert.True (Shown ("PlusButton") && click.enabled);
	}

	/// <summary>The result pages' rewards: 1000 + 100 a level up to 3000 on a win, 250 + 50 a level up to 1000 on a fail;
	/// air time 100 (50) a second rounded up; damage 15 (10) a point; the sum is credited.</summary>
	[Theory]
	[InlineData ("Finish", "", 5, 1500, 235, 180)]
	[InlineData ("Finish", "", 20, 3000, 235, 180)]
	[InlineData ("LevelFail", "LF", 10, 750, 118, 120)]
	[InlineData ("LevelFail", "LF", 20, 1000, 118, 120)]
	public void Rewards (string zone, string page, int level, int levelReward, int airReward, int damageReward)
	{
		Start ("Levels");
		Drive (1);
		StaticVariables.iCurrentLevel = level;
		InGameUIHandler ui = Get<InGameUIHandler> ("UI");
		// These values are set after Drive, while the car is playing, so the result page reads 12
		// damage points and 2.341 seconds of air time.
		ui._damageVal = 12;
		ui.UpdateAirTime (2.341f);
		Run ("enter Car1 " + zone, "wait 6");
		// Worked through: a win at level 5 pays 1000 + 500 = 1500, and at level 20 it reaches the
		// 3000 cap. A fail at level 10 pays 250 + 500 = 750, and at level 20 it is capped at 1000.
		// Air time of 2.341 seconds gives 234.1 rounded up to 235, or 117.05 rounded up to 118 on
		// a fail. Damage of 12 points gives 12 × 15 = 180, or 12 × 10 = 120.
		int total = levelReward + airReward + damageReward;
		Assert.Equal (levelReward + " " + airReward + " " + damageReward + " " + total, Texts ("LevelRewards" + page, "AirTimeRewards" + page, "DestructionRewards" + page, "Rewards" + page));
		Assert.Equal (total, StaticVariables.iTotalCoins);
	}

	/// <summary>A win opens the next level only when the highest open level was played, and never past the 20th.</summary>
	[Theory]
	[InlineData (3, 2, 3)]
	[InlineData (20, 20, 20)]
	public void WinUnlocksFromHighestOpenLevel (int open, int played, int openAfter)
	{
		Start ("Levels");
		Drive (1);
		// With 3 levels open and level 2 played, the win leaves the count at 3. With 20 and 20, it
		// stays at 20.
		StaticVariables.iUnlockLevels = open;
		StaticVariables.iCurrentLevel = played;
		// A 4.1-second wait is enough for the finish to update the open-level count.
		Run ("enter Car1 Finish", "wait 4.1");
		Assert.Equal (openAfter, StaticVariables.iUnlockLevels);
	}

	/// <summary>The bonus popup stays away when the player has left the menu within its first second.</summary>
	[Fact]
	public void BonusPopupWaitsForTheMenu ()
	{
		Start ("F_Menu");
		// Settings is opened at 0.7 seconds, before the popup's time. Two more seconds then pass,
		// longer than the popup took to appear in MenuPages.
		Run ("wait 0.7", "call UIHandler.OnButtonClick Settings", "wait 2");
		Assert.False (Shown ("DailyBonusPage"));
		Assert.Equal (eGameState.Settings, StaticVariables.mGameState);
	}

	/// <summary>The coin shop's Back returns to the page it was opened from.</summary>
	[Theory]
	[InlineData (null, "MenuPage", eGameState.Menu)]
	[InlineData ("Settings", "SettingsPage", eGameState.Settings)]
	[InlineData ("Store", "StorePage", eGameState.Store)]
	[InlineData ("Play", "LevelSelectPage", eGameState.LevelSelection)]
	public void ShopBackReturnsToOrigin (string open, string page, eGameState state)
	{
		Menu ();
		// A null entry opens the shop straight from the menu page.
		if (open != null)
			Run ("call UIHandler.OnButtonClick " + open, "wait 1.2");
		Run ("call UIHandler.OnButtonClick CoinShop", "wait 1.2");
		Assert.False (Shown (page));
		Run ("call UIHandler.OnButtonClick Back", "wait 1.2");
		Assert.True (Shown (page));
		Assert.False (Shown ("ShopPage"));
		Assert.Equal (state, StaticVariables.mGameState);
	}

	/// <summary>Buy in Levels: with the price (even exactly) the car opens and is paid for; with less the coin shop opens.</summary>
	[Theory]
	[InlineData (3000, true)]
	[InlineData (2999, false)]
	public void BuyInWorld (int coins, bool bought)
	{
		Start ("Levels");
		StaticVariables.iTotalCoins = coins;
		Run ("enter Car3 MyChar", "call InGameUIHandler.OnButtonClick Buy", "wait 1");
		Assert.Equal (bought, StaticVariables.strUnlockedVehicles[2] == '1');
		// Exactly 3000 coins buys the car and leaves 0. With 2999 nothing is spent, and
		// SelectedVehicle reads PlayerPrefs' default of 0.
		Assert.Equal (bought ? 0 : coins, StaticVariables.iTotalCoins);
		Assert.Equal (bought ? 3 : 0, PlayerPrefs.GetInt ("SelectedVehicle"));
		Assert.Equal (bought, Shown ("Unlocked"));
		Assert.Equal (!bought, Shown ("ShopPage"));
	}

	/// <summary>The garage's unlock-all popups open on the 10th garage visit and the 15th level-page visit, not before,
	/// and not when everything is open; their close hides them.</summary>
	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void UnlockAllPopups (bool allOpen)
	{
		Start ("F_Upgrade");
		if (allOpen)
		{
			// Copying the reference string opens every vehicle, and 20 opens every level. With
			// both, neither popup may appear.
			StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
			StaticVariables.iUnlockLevels = 20;
		}
		// The counters are set after the scene starts so that each visit traced below counts from
		// 8 and 13.
		UpgradeManager._iVehiclecount = 8;
		UpgradeManager._iLevelscount = 13;
		// The first round brings the level-page count to 14 and the garage count to 9, both below
		// their thresholds.
		Run ("call UpgradeManager.OnBtnClick Btn_Play", "call UpgradeManager.OnBtnClick Btn_LSBack");
		Assert.False (Shown ("UnlockAllLevelsPopup") || Shown ("UnlockAllVehiclesPopup"));
		// The second Btn_Play reaches 15 level-page visits, and the following Btn_LSBack reaches
		// 10 garage visits.
		Run ("call UpgradeManager.OnBtnClick Btn_Play");
		Assert.Equal (!allOpen, Shown ("UnlockAllLevelsPopup"));
		Run ("call UpgradeManager.OnBtnClick Btn_LSBack");
		Assert.Equal (!allOpen, Shown ("UnlockAllVehiclesPopup"));
		Run ("call UpgradeManager.OnBtnClick Btn_CloseUnlockVehicles", "call UpgradeManager.OnBtnClick Btn_CloseUnlockLevels");
		Assert.False (Shown ("UnlockAllLevelsPopup") || Shown ("UnlockAllVehiclesPopup"));
	}
}
