using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu game and its parking level run from the player, then the rules they rest on.</summary>
public class MenuGameTests : PlayTest
{
	static string Int (string key, int value) { return key + "\tint\t" + value; }

	static string Shows (string name) { return Get<Text> (name).text; }

	void Save (params string[] lines) { File.WriteAllLines (prefs, lines); }

	/// <summary>From the menu: level n's button, the showroom's car, its Play; then the level's first frames.</summary>
	void Drive (int level)
	{
		Start ("MenuPage");
		Run ("call MenuManager.ShowMenu 2", "call Level" + level + "/LoadCurrentLevel.LoadLevel", "call CarSelection.GotoLevel", "wait 0.5");
	}

	/// <summary>InGame started on level n as the menu leaves the save (car 1, sound on; more lines override).</summary>
	void Play (int level, params string[] more)
	{
		Save (Int ("SelectedLevel", level), Int ("UnlockedLevels", level), Int ("SelectedVehicle", 1), "soundKey\tstring\ttrue", "musicKey\tstring\ttrue");
		File.AppendAllLines (prefs, more);
		Start ("InGame");
		Run ("wait 0.1");
	}

	void Park (int level) { Run ("enter FrontZone" + level + " Car1Trigger", "enter BackZone" + level + " Car1Trigger", "wait 2.5"); }

	string Crash () { return Run ("hit Car1 Obstacle", "wait 3", "hit Car1 Obstacle", "wait 3", "hit Car1 Obstacle"); }

	/// <summary>A save whose bonus streak stands at day `previous`, claimed with Previousvalue `previous`, today `offset` days after its start (UTC).</summary>
	void Streak (int previous, int offset)
	{
		DateTime today = DateTime.UtcNow;
		Save (Int ("TempForMonth", 1), Int ("MonthNumber", today.Month), Int ("Previousvalue", previous), Int ("CurrentDayCount", previous),
			Int ("TotalDays", today.Day - offset), Int ("DifferentDate", previous - 1), Int ("TotalMoney", 1000));
	}

	// ---- played from the player

	/// <summary>A first start saves sound, music, car 1 and level 1, plays the menu music and shows the main menu; pages and cars switch.</summary>
	[Fact]
	public void FirstStart ()
	{
		Assert.Contains ("playing bg sound", Start ("MenuPage"));
		Assert.True (Shown ("MenuCar") && !Shown ("ShowroomCars"));
		Assert.Equal ("true", PlayerPrefs.GetString ("soundKey"));
		Assert.Equal ("true", PlayerPrefs.GetString ("musicKey"));
		Assert.Equal ("true", PlayerPrefs.GetString ("DinoUnlocked0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.True (Get<AudioSource> ("Music0").isPlaying);
		Assert.True (Shown ("MainMenu") && !Shown ("CarSelectionMenu") && !Shown ("LevelSelectionMenu") && !Shown ("ShopMenu"));
		Run ("call MenuManager.ShowMenu 2");
		Assert.True (Shown ("LevelSelectionMenu") && !Shown ("MainMenu"));
		Assert.True (Get<AudioSource> ("ClickSound").isPlaying);
		Run ("call MenuManager.menuplay");
		Assert.True (!Shown ("MenuCar") && Shown ("ShowroomCars"));
		Run ("call MenuManager.backcardesable");
		Assert.True (Shown ("MenuCar") && !Shown ("ShowroomCars"));
		Run ("call MenuManager.menuplay");
		Assert.True (!Shown ("MenuCar") && Shown ("ShowroomCars"));
	}

	/// <summary>Browsing clamps to cars 1..11, a locked car shows price and Buy, buying takes exactly its price, Play hands the car to InGame.</summary>
	[Fact]
	public void CarShowroom ()
	{
		Save (Int ("TotalMoney", 500));
		Start ("MenuPage");
		Run ("call MenuManager.menuplay", "call MenuManager.ShowMenu 2", "call Level1/LoadCurrentLevel.LoadLevel", "call CarSelection.UpdateIndex false");
		Assert.True (Shown ("CarName1") && Shown ("PlayButton") && !Shown ("Lock"));
		Run ("call CarSelection.UpdateIndex true");
		Assert.True (Shown ("CarName2") && Shown ("BuyButton") && Shown ("Lock") && !Shown ("PlayButton"));
		Assert.Equal ("500", Shows ("Price"));
		Run ("call CarSelection.BuyCar");
		Assert.Equal ("0", Shows ("Money"));
		Assert.Equal ("true", PlayerPrefs.GetString ("DinoUnlocked2"));
		Assert.True (Shown ("PlayButton") && !Shown ("BuyButton"));
		Run ("call CarSelection.UnlockALLDinos true");
		for (int i = 0; i < 10; i++)
			Run ("call CarSelection.UpdateIndex true");
		Assert.True (Shown ("CarName11") && Shown ("ShowroomCar11") && Shown ("PlayButton"));
		string played = Run ("call CarSelection.GotoLevel", "wait 0.1");
		Assert.Contains ("[scene] Loading", played);
		Assert.Contains ("[scene] InGame", played);
		Assert.True (Shown ("Car11") && !Shown ("Car1"));
		Assert.Equal ("Car11", GameManager._instance.player.name);
	}

	/// <summary>Locks follow UnlockedLevels, a locked level is refused, an open one is chosen; the list scrolls with progress.</summary>
	[Fact]
	public void LevelChoice ()
	{
		Save (Int ("UnlockedLevels", 3));
		Start ("MenuPage");
		Run ("call MenuManager.ShowMenu 2");
		Assert.False (Get<Image> ("Level3Lock").enabled);
		Assert.True (Get<Image> ("Level4Lock").enabled);
		Assert.Equal (0.2f, Get<ScrollRect> ("LevelSelectionMenu").horizontalNormalizedPosition, 3);
		Assert.Equal (-1386f, Find ("LevelContent").transform.localPosition.x, 3);
		Assert.Contains ("cannot load this level", Run ("call Level4/LoadCurrentLevel.LoadLevel"));
		Assert.True (Shown ("LevelSelectionMenu"));
		Assert.False (PlayerPrefs.HasKey ("SelectedLevel"));
		Assert.Contains ("can load this level", Run ("call Level3/LoadCurrentLevel.LoadLevel"));
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.True (Shown ("CarSelectionMenu") && !Shown ("LevelSelectionMenu"));
	}

	/// <summary>The first day's bonus pays 100 on opening, once, even before the claim; the claim ticks day 1, shows day 2's box and records the claim.</summary>
	[Fact]
	public void DailyBonus ()
	{
		Start ("MenuPage");
		Assert.Contains ("[scene] pubg dailybonus", Run ("call MenuManager.LoadDailyBonus", "wait 0.1"));
		Assert.Equal ("100", Shows ("BonusAmount"));
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalMoney"));
		Assert.Contains ("Dont Call The Bonus Page", Start ("pubg dailybonus"));
		Assert.Equal ((100, 1), (PlayerPrefs.GetInt ("TotalMoney"), PlayerPrefs.GetInt ("CurrentDayCount")));
		Assert.False (Shown ("Day1Tick"));
		Run ("call DailyBonusScript1.DailyFunction ClaimBtn");
		Assert.True (Shown ("Day1Tick") && Shown ("Day2Box") && Shown ("RightMark") && Shown ("ClaimParticle"));
		Run ("wait 2");
		Assert.Equal (1, PlayerPrefs.GetInt ("Previousvalue"));
		Assert.Equal (0, PlayerPrefs.GetInt ("CallTheDailyBonus"));
	}

	/// <summary>A watched video pays 200 coins.</summary>
	[Fact]
	public void VideoForCoins ()
	{
		Start ("MenuPage");
		Assert.Contains ("reported as watched", Run ("call MenuManager.ShowMenu 3", "call WatchVideoForCoins.WatchVideoForCoinsBtn"));
		Assert.Equal (200, PlayerPrefs.GetInt ("TotalMoney"));
	}

	/// <summary>More games, achievements, leaderboard, sign-in and a purchase each reach their stand-in or log.</summary>
	[Fact]
	public void Services ()
	{
		Start ("MenuPage");
		string said = Run ("call MoreGamesBtn.moreGames", "call MenuManager.ShowAchievements", "call MenuManager.ShowLeaderBoard",
			"call MenuManager.GPSSIgnIn", "call MenuManager.ShowMenu 3", "call StoreManager.purchaseProduct 0");
		Assert.Contains ("the more-games service is not here", said);
		Assert.Contains ("the achievements service is not here", said);
		Assert.Contains ("the leaderboard service is not here", said);
		Assert.Contains ("sign-in is not available here", said);
		Assert.Matches ("(?m)^purchase\\r?$", said);
	}

	/// <summary>With the keys on, music and sounds play.</summary>
	[Fact]
	public void MusicAndSounds ()
	{
		Start ("MenuPage");
		Assert.Contains ("playing bg sound", Run ("call SoundManager.PlayMusic 1", "call SoundManager.PlaySound 0"));
		Assert.True (Get<AudioSource> ("Music1").isPlaying);
		Assert.True (Get<AudioSource> ("ClickSound").isPlaying);
	}

	/// <summary>The menu camera glides to viewpoint 2 (x + 0.5) and key P sends it back to viewpoint 0.</summary>
	[Fact]
	public void MenuCamera ()
	{
		Start ("MenuPage");
		Run ("call CamForTS.At_FirstTruck 2", "wait 5");
		Transform cam = Find ("MenuCamera").transform;
		Assert.True (Vector3.Distance (new Vector3 (20.5f, 3, -8), cam.position) < 0.01f);
		Assert.True (Vector3.Distance (Find ("CamPos2").transform.eulerAngles, cam.eulerAngles) < 0.5f);
		Run ("key P", "wait 5");
		Assert.True (Vector3.Distance (new Vector3 (0.5f, 3, -8), cam.position) < 0.01f);
	}

	/// <summary>The chosen level and car are active, the car stands on the checkpoint, the camera follows it, level 1 shows its help and no rain.</summary>
	[Fact]
	public void LevelStart ()
	{
		Drive (1);
		Assert.True (Shown ("Level1") && !Shown ("Level2") && Shown ("Car1") && !Shown ("Car2"));
		Assert.True (Vector3.Distance (Find ("CheckPoint1").transform.position, Find ("Car1").transform.position) < 0.001f);
		Assert.Same (Find ("Car1").transform, Get<CameraSmoothFollow> ("GameCamera").target);
		Assert.True (Get<AudioSource> ("Music0").isPlaying);
		Assert.True (Shown ("InfoPage") && !Shown ("Hud") && !Shown ("Rain"));
		Run ("call InGameUiManager.CloseHelp");
		Assert.True (!Shown ("InfoPage") && Shown ("Hud"));
	}

	/// <summary>Parking in both zones completes level 1: level 2 opens, 100 + 150 is paid, no win popup; Next opens level selection.</summary>
	[Fact]
	public void Parking ()
	{
		Drive (1);
		Run ("call InGameUiManager.CloseHelp");
		Park (1);
		Assert.True (Shown ("LevelCompletePage") && !Shown ("Hud") && !Shown ("GameWinPopUp"));
		Assert.Equal ("100", Shows ("LevelScore"));
		Assert.Equal ("150", Shows ("LevelBonus"));
		Assert.Equal ("250", Shows ("TotalScore"));
		Assert.Equal ("250", Shows ("TotalCash"));
		Assert.Equal (250, PlayerPrefs.GetInt ("TotalMoney"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.True (Get<AudioSource> ("Music1").isPlaying && !Get<AudioSource> ("Music0").isPlaying);
		Assert.Contains ("[scene] MenuPage", Run ("call LevelComplete.OnNextClick", "wait 0.1"));
		Assert.True (Shown ("LevelSelectionMenu") && !Shown ("MainMenu") && !Shown ("MenuCar"));
		Assert.False (Get<Image> ("Level2Lock").enabled);
	}

	/// <summary>Three obstacle hits 3 s apart empty the health, the review page counts down to level failed; Retry reloads.</summary>
	[Fact]
	public void CrashAndReview ()
	{
		Drive (1);
		string hits = Crash ();
		Assert.Contains ("player health 0", hits);
		Assert.Contains ("health over call review", hits);
		Assert.True (Shown ("ReviewPage") && !Shown ("Hud"));
		Run ("wait 5");
		Assert.True (!Shown ("ReviewPage") && Shown ("LevelFailedPage"));
		Assert.True (Get<AudioSource> ("Music2").isPlaying);
		Assert.Contains ("[scene] InGame", Run ("call LevelFailed.RetryGame", "wait 0.5"));
		Assert.False (Shown ("LevelFailedPage"));
		Assert.Equal (3f, GameManager._instance.playerHealth);
	}

	/// <summary>Pause stops time and resume restarts it; the blueprint help likewise; the camera button steps the view; controls switch with their icon.</summary>
	[Fact]
	public void PauseHelpCameraControls ()
	{
		Drive (1);
		Run ("call InGameUiManager.CloseHelp", "call InGameUiManager.PauseGame");
		Assert.True (Shown ("PausePage") && !Shown ("Hud"));
		Assert.Equal (0f, Time.timeScale);
		Run ("call GameManager.ResumeGame");
		Assert.True (!Shown ("PausePage") && Shown ("Hud"));
		Assert.Equal (1f, Time.timeScale);
		Run ("call GameManager.ShowBluePrintHelp");
		Assert.True (Shown ("BluePrintHelpPage") && Time.timeScale == 0);
		Run ("call GameManager.CloseBluePrintHelp");
		Assert.True (!Shown ("BluePrintHelpPage") && Time.timeScale == 1);
		CameraSmoothFollow cam = Get<CameraSmoothFollow> ("GameCamera");
		Assert.Equal (7f, cam.distance);
		Run ("call GameManager.ChangeCamera");
		Assert.Equal (9f, cam.distance);
		Assert.Equal (4f, cam.height);
		Assert.True (Shown ("SteeringWheel") && !Shown ("PedalButtons"));
		Run ("call InGameUiManager.ChangeControls", "call InGameUiManager.ChangeImage");
		Assert.True (!Shown ("SteeringWheel") && Shown ("PedalButtons"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ControlState"));
		Assert.Equal ("SteeringIcon", Get<Image> ("ControlsButton").sprite.name);
	}

	/// <summary>A plain box is collected without a blueprint; the lucky box adds a saved blueprint and shows its popup for a while.</summary>
	[Fact]
	public void SurpriseBoxes ()
	{
		Drive (1);
		Run ("call InGameUiManager.CloseHelp", "enter Car1 SurpriseBox");
		Assert.True (!Shown ("SurpriseBoxModel") && Shown ("SurpriseBoxParticle") && !Shown ("BluePrintPage"));
		Assert.True (Get<AudioSource> ("PickupSound").isPlaying);
		Assert.Equal ("0", Shows ("BluePrintCount"));
		Run ("wait 1.1", "enter Car1 LuckyBox");
		Assert.Null (Find ("SurpriseBox"));
		Assert.True (Shown ("BluePrintPage"));
		Assert.Equal ("1", Shows ("BluePrintCount"));
		Assert.Equal (1, PlayerPrefs.GetInt ("bluePrintCount"));
		Run ("wait 3");
		Assert.False (Shown ("BluePrintPage"));
		Assert.Null (Find ("LuckyBox"));
		Run ("call InGameUiManager.ShowBluePrint", "wait 0.6");
		Assert.Equal (Vector3.one, Find ("BluePrintImage").transform.localScale);
	}

	/// <summary>The start smoke is removed after its 3 s.</summary>
	[Fact]
	public void StartSmoke ()
	{
		Start ("MenuPage");
		Run ("call MenuManager.ShowMenu 2", "call Level1/LoadCurrentLevel.LoadLevel", "call CarSelection.GotoLevel", "wait 2.9");
		Assert.NotNull (Find ("StartSmoke"));
		Run ("wait 0.2");
		Assert.Null (Find ("StartSmoke"));
	}

	// ---- the rules

	/// <summary>Days 2..6 pay 100 a day more, past day 7 pays 700, and a skipped day starts over at day 1.</summary>
	[Theory]
	[InlineData (1, 1, 2, 200)]
	[InlineData (2, 2, 3, 300)]
	[InlineData (3, 3, 4, 400)]
	[InlineData (4, 4, 5, 500)]
	[InlineData (5, 5, 6, 600)]
	[InlineData (7, 7, 8, 700)]
	[InlineData (3, 5, 1, 100)]
	public void DailyBonusPaysByStreakDay (int previous, int offset, int day, int pay)
	{
		Streak (previous, offset);
		Start ("pubg dailybonus");
		Assert.Equal (day, PlayerPrefs.GetInt ("CurrentDayCount"));
		Assert.Equal (pay.ToString (), Shows ("BonusAmount"));
		Assert.Equal (1000 + pay, PlayerPrefs.GetInt ("TotalMoney"));
	}

	/// <summary>Day 7 unlocks car 10 instead of paying; its claim ticks day 7.</summary>
	[Fact]
	public void DailyBonusDay7UnlocksCar10 ()
	{
		Streak (6, 6);
		Start ("pubg dailybonus");
		Assert.Equal ("true", PlayerPrefs.GetString ("DinoUnlocked10"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("TotalMoney"));
		Run ("call DailyBonusScript1.DailyFunction ClaimBtn");
		Assert.True (Shown ("Day7Tick"));
	}

	/// <summary>After a claim a second start the same day pays nothing; the next day goes on with the streak.</summary>
	[Fact]
	public void DailyBonusClaimStopsASecondPayTheSameDayAndCarriesToTheNext ()
	{
		Streak (2, 2);
		Start ("pubg dailybonus");
		Run ("call DailyBonusScript1.DailyFunction ClaimBtn", "wait 2");
		Assert.Equal (3, PlayerPrefs.GetInt ("Previousvalue"));
		Assert.Contains ("Dont Call The Bonus Page", Start ("pubg dailybonus"));
		Assert.Equal (1300, PlayerPrefs.GetInt ("TotalMoney"));
		Assert.Equal ("", Shows ("BonusAmount"));
		// A day later: the streak start one day further back.
		PlayerPrefs.SetInt ("TotalDays", PlayerPrefs.GetInt ("TotalDays") - 1);
		Start ("pubg dailybonus");
		Assert.Equal ("400", Shows ("BonusAmount"));
		Assert.Equal (1700, PlayerPrefs.GetInt ("TotalMoney"));
	}

	/// <summary>A streak paid up to the end of last month: today, early in this month, pays a bonus again.</summary>
	[Fact]
	public void DailyBonusPaysAgainInTheNextMonth ()
	{
		DateTime today = DateTime.UtcNow;
		Save (Int ("TempForMonth", 1), Int ("MonthNumber", today.AddMonths (-1).Month), Int ("Previousvalue", 3), Int ("CurrentDayCount", 3),
			Int ("TotalDays", today.Day + 1), Int ("DifferentDate", 2), Int ("TotalMoney", 1000));
		Start ("pubg dailybonus");
		Assert.True (PlayerPrefs.GetInt ("TotalMoney") > 1000);
	}

	/// <summary>One coin short of the price opens the shop and buys nothing.</summary>
	[Fact]
	public void TooFewCoinsOpenTheShopAndBuyNothing ()
	{
		Save (Int ("TotalMoney", 499));
		Start ("MenuPage");
		Run ("call MenuManager.ShowMenu 1", "call CarSelection.UpdateIndex true", "call CarSelection.BuyCar");
		Assert.True (Shown ("ShopMenu") && !Shown ("CarSelectionMenu"));
		Assert.Equal (499, PlayerPrefs.GetInt ("TotalMoney"));
		Assert.NotEqual ("true", PlayerPrefs.GetString ("DinoUnlocked2"));
	}

	/// <summary>The first levels start without help; levels 3, 5, 7 and 10 rain; the saved car is the one driven.</summary>
	[Theory]
	[InlineData (2, 3, false)]
	[InlineData (3, 1, true)]
	public void LevelStartFollowsTheSave (int level, int car, bool rain)
	{
		Play (level, Int ("SelectedVehicle", car));
		Assert.True (Shown ("Level" + level) && Shown ("Car" + car) && !Shown ("Level1"));
		Assert.True (Shown ("Hud") && !Shown ("InfoPage"));
		Assert.Equal (rain, Shown ("Rain"));
		Assert.Same (Find ("Car" + car).transform, Get<CameraSmoothFollow> ("GameCamera").target);
	}

	/// <summary>Replaying an earlier level pays again but opens no level; Home goes to the main menu.</summary>
	[Fact]
	public void ReplayingAnEarlierLevelPaysButUnlocksNothing ()
	{
		Play (3, Int ("UnlockedLevels", 5), Int ("TotalMoney", 1000));
		Park (3);
		Assert.Equal ("450", Shows ("TotalScore"));
		Assert.Equal ("1450", Shows ("TotalCash"));
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.Contains ("[scene] InGame", Run ("call LevelComplete.Replay", "wait 0.1"));
		Assert.True (Shown ("Level3") && !Shown ("LevelCompletePage"));
		Park (3);
		Assert.Equal (1900, PlayerPrefs.GetInt ("TotalMoney"));
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockedLevels"));
		Run ("call LevelComplete.HomeClick", "wait 0.1");
		Assert.True (Shown ("MainMenu") && !Shown ("LevelSelectionMenu"));
	}

	/// <summary>The win popup comes when level 20, the last, is finished (not before).</summary>
	[Fact]
	public void FinishingLevel20ShowsTheWinPopup ()
	{
		Play (20);
		Park (20);
		Assert.True (Shown ("GameWinPopUp"));
		Assert.Equal (21, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.Equal ("2150", Shows ("TotalCash"));
	}

	/// <summary>The bar fills only while both zones hold the car's front trigger; leaving a zone hides the bar and restarts the wait.</summary>
	[Fact]
	public void ParkingNeedsBothZonesAndRestartsOnExit ()
	{
		Play (2);
		Run ("enter FrontZone2 Car1Trigger", "enter BackZone2 Stranger", "wait 3");
		Assert.False (Shown ("ParkingBarBack"));
		Run ("enter BackZone2 Car1Trigger", "wait 1");
		Assert.True (Shown ("ParkingBarBack"));
		Assert.InRange (Get<Image> ("ParkingBar").fillAmount, 0.45f, 0.55f);
		Run ("exit BackZone2 Car1Trigger");
		Assert.False (Shown ("ParkingBarBack"));
		Run ("enter BackZone2 Car1Trigger", "wait 1.5");
		Assert.False (Shown ("LevelCompletePage"));
		Run ("wait 0.6");
		Assert.True (Shown ("LevelCompletePage"));
	}

	/// <summary>A hit costs one point; hits within 3 s of it cost nothing; the review page counts 4 s down to level failed.</summary>
	[Fact]
	public void HealthDropsOncePer3SecondsAndTheReviewCountsDown ()
	{
		Play (2);
		string hits = Run ("hit Car1 Obstacle", "hit Car1 Obstacle", "wait 2.8", "hit Car1 Obstacle");
		Assert.Contains ("player health 2", hits);
		Assert.DoesNotContain ("player health 1", hits);
		Assert.Equal (2f / 3, Get<Image> ("HealthBar").fillAmount, 3);
		Assert.Contains ("player health 1", Run ("wait 0.2", "hit Car1 Obstacle"));
		Assert.False (Shown ("ReviewPage"));
		Run ("wait 3", "hit Car1 Obstacle", "wait 3.8");
		Assert.True (Shown ("ReviewPage") && !Shown ("LevelFailedPage"));
		Assert.True (Find ("Car1").GetComponent<Rigidbody> ().isKinematic);
		Run ("wait 0.3");
		Assert.True (!Shown ("ReviewPage") && Shown ("LevelFailedPage"));
	}

	/// <summary>Continue on the review page (a watched video) reloads the level with full health instead of failing it.</summary>
	[Fact]
	public void ContinueReloadsTheLevel ()
	{
		Play (2);
		Crash ();
		string said = Run ("call SavePointPopUp.ContinueGame", "wait 0.1");
		Assert.Contains ("reported as watched", said);
		Assert.Contains ("[scene] InGame", said);
		Assert.DoesNotContain ("page LF", said);
		Assert.True (Shown ("Level2") && Shown ("Hud") && !Shown ("ReviewPage"));
		Assert.Equal (3f, GameManager._instance.playerHealth);
	}

	/// <summary>Once review shows the level can't be completed, and once complete hits bring no review.</summary>
	[Fact]
	public void ALevelEndsOnlyOnce ()
	{
		Play (2);
		Crash ();
		Park (2);
		Assert.False (Shown ("LevelCompletePage"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevels"));
		Play (2);
		Park (2);
		Crash ();
		Assert.True (Shown ("LevelCompletePage") && !Shown ("ReviewPage"));
	}

	/// <summary>Music and sounds stay silent while their keys are not "true"; the menu keeps a saved "false".</summary>
	[Fact]
	public void SoundManagerIsSilentWhenItsKeyIsNotTrue ()
	{
		Save ("soundKey\tstring\tfalse", "musicKey\tstring\tfalse");
		Assert.DoesNotContain ("playing bg sound", Start ("MenuPage") + Run ("call MenuManager.ShowMenu 1", "call SoundManager.PlayMusic 1"));
		Assert.False (Get<AudioSource> ("Music0").isPlaying || Get<AudioSource> ("Music1").isPlaying || Get<AudioSource> ("ClickSound").isPlaying);
		Assert.Equal ("false", PlayerPrefs.GetString ("musicKey"));
	}
}
