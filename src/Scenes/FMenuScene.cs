/*
 * Builds the stunt game's menu scene in one pass: first the sound sources, then a black fade
 * image, then the daily-bonus page with its marks and boxes, then the coin bar, and last a
 * UIHandler that receives every page, button and label as fields. Page, Shown and CoinBar are
 * shared helpers that FUpgradeScene and LevelsScene also call, so changing their defaults changes
 * those scenes too. Page makes a named object that carries the handler T, a Text holding its own
 * name and a TweenHandler panel. Shown makes a label and sets its active state directly.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "F_Menu": the stunt game's menu, its pages, level carousel, daily bonus and coin counter.
/// </summary>
public static class FMenuScene
{
	public static void Build ()
	{
		// The sound sources are built first, so SoundsHandler comes before every other component
		// of the scene in creation order.
		Sounds ();
		GameObject fade = SceneKit.Obj ("Fade");
		Image img = fade.AddComponent<Image> ();
		img.color = Color.black;

		DailyBonusScript1 bonus = SceneKit.Obj ("DailyBonus").AddComponent<DailyBonusScript1> ();
		// The bonus page sits under the DailyBonus object and is also given to UIHandler as
		// obj_DailyBonus, so both scripts reach the same page.
		GameObject db = Page<PopUpAnimationHandler> ("DailyBonusPage", bonus.gameObject);
		bonus.DayilyBonusText = SceneKit.Label (db, "BonusText");
		bonus.TodayClaimBtn = SceneKit.Btn (db, "ClaimButton");
		bonus.RightMarkObj = Shown (db, "RightMark", "claimed", false);
		bonus.Particle = Shown (db, "Particle", "particles", false);
		GameObject[] marks = new GameObject[7];
		GameObject[] boxes = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// Marks fill r1 to r7 for all seven days. Boxes start at index 1 because the script
			// has only B2 to B7, so boxes[0] stays null. All of them are built hidden through
			// Shown.
			marks[i] = Shown (db, "Mark" + (i + 1), "day " + (i + 1) + " claimed", false);
			if (i > 0)
				boxes[i] = Shown (db, "Box" + (i + 1), "day " + (i + 1) + " open", false);
		}
		bonus.r1 = marks[0]; bonus.r2 = marks[1]; bonus.r3 = marks[2]; bonus.r4 = marks[3];
		bonus.r5 = marks[4]; bonus.r6 = marks[5]; bonus.r7 = marks[6];
		bonus.B2 = boxes[1]; bonus.B3 = boxes[2]; bonus.B4 = boxes[3];
		bonus.B5 = boxes[4]; bonus.B6 = boxes[5]; bonus.B7 = boxes[6];

		// Here the bar gets a null parent, whereas LevelsScene puts it under its UI object; only
		// the plus button comes back.
		GameObject plus = CoinBar (null);

		UIHandler ui = SceneKit.Obj ("UI").AddComponent<UIHandler> ();
		GameObject go = ui.gameObject;
		ui._img = img;
		ui.obj_PlusButton = plus;
		ui.obj_DailyBonus = db;
		// Every page is a child of the UI object and keeps Page's default active flag of false.
		// Only the effect differs: Slide, AlphaFade, ImageFill or the default Scale.
		ui.obj_Menu = Page<PopUpAnimationHandler> ("MenuPage", go, TweenHandler.e_EffectType.Slide);
		ui.obj_Settings = Page<PopUpAnimationHandler> ("SettingsPage", go);
		ui.obj_Store = Page<PopUpAnimationHandler> ("StorePage", go, TweenHandler.e_EffectType.AlphaFade);
		ui.obj_Shop = Page<PopUpAnimationHandler> ("ShopPage", go, TweenHandler.e_EffectType.ImageFill);
		ui.obj_LevelSelect = Page<PopUpAnimationHandler> ("LevelSelectPage", go);
		ui.obj_FreeCash = Page<PopUpAnimationHandler> ("FreeCashPage", go);
		ui.obj_Discount = Page<PopUpAnimationHandler> ("DiscountPage", go);
		ui.obj_Rate1 = Page<PopUpAnimationHandler> ("Rate1Page", go);
		ui.obj_Rate2 = Page<PopUpAnimationHandler> ("Rate2Page", go);
		ui.obj_Modes = Page<PopUpAnimationHandler> ("ModesPage", go);

		ui.spr_SignIn = SceneKit.Btn (ui.obj_Menu, "SignIn");
		// SignOut is the only one of these buttons given false as the flag.
		ui.spr_SignOut = SceneKit.Btn (ui.obj_Menu, "SignOut", false);
		ui.btn_Rate = SceneKit.Btn (ui.obj_Menu, "RateButton");
		ui.btn_UnlockVehicles = SceneKit.Btn (ui.obj_Menu, "UnlockVehicles");
		ui.txt_SoundOn = SceneKit.Label (ui.obj_Settings, "SoundOn", "Sound: ON").gameObject;
		ui.txt_SoundOff = SceneKit.Label (ui.obj_Settings, "SoundOff", "Sound: OFF").gameObject;
		ui.btn_UnlockLevels_Store = SceneKit.Btn (ui.obj_Store, "UnlockLevelsStore");
		ui.btn_UnlockVehicles_Store = SceneKit.Btn (ui.obj_Store, "UnlockVehiclesStore");
		ui.btn_UnlockAll = SceneKit.Btn (ui.obj_Store, "UnlockAll");
		ui.btn_NoAds = SceneKit.Btn (ui.obj_Store, "NoAds");
		ui.btn_UnlockLevels = SceneKit.Btn (ui.obj_LevelSelect, "UnlockLevels");

		SwipeControl swipe = SceneKit.Add<SwipeControl> (ui.obj_LevelSelect, "LevelCarousel");
		// The value 19 is the last index of the 20 level images below, so the carousel's range and
		// the image array must change together.
		swipe.maxValue = 19;
		Example3DObjectCharacter levels = swipe.gameObject.AddComponent<Example3DObjectCharacter> ();
		levels.levels = new Image[20];
		for (int i = 0; i < 20; i++)
			levels.levels[i] = SceneKit.Add<Image> (swipe.gameObject, "LevelImage" + (i + 1));
		ui._ctrl = swipe;
		ui.obj_PlayBtn = SceneKit.Btn (ui.obj_LevelSelect, "PlayButton");
		// The play button gets a click animation with mf_EffectVal 0.2, the same value as the coin
		// bar.
		ui.obj_PlayBtn.AddComponent<UIButtonClickAnimation> ().mf_EffectVal = 0.2f;
	}

	/// <summary>
	/// The music and effect sources, indexed by eBGSoundSource and eEffectSoundSource.
	/// </summary>
	internal static void Sounds ()
	{
		// There are two music sources and four effect sources, one for each value of
		// eBGSoundSource and eEffectSoundSource. The enum cast builds names such as MenuMusic or
		// ArrowHitSound. SoundsHandler indexes the arrays by the same enum values, so a new enum
		// member needs a matching array length here.
		SoundsHandler s = SceneKit.Obj ("Sounds").AddComponent<SoundsHandler> ();
		s.bgSounds = new AudioSource[2];
		s.effectSounds = new AudioSource[4];
		for (int i = 0; i < 2; i++)
			s.bgSounds[i] = SceneKit.Add<AudioSource> (s.gameObject, (eBGSoundSource)i + "Music");
		for (int i = 0; i < 4; i++)
			s.effectSounds[i] = SceneKit.Add<AudioSource> (s.gameObject, (eEffectSoundSource)i + "Sound");
	}

	/// <summary>
	/// A titled page holding the animation handler T and one animated panel (0.5 s).
	/// </summary>
	internal static GameObject Page<T> (string name, GameObject parent, TweenHandler.e_EffectType effect = TweenHandler.e_EffectType.Scale, bool active = false) where T : Component, new ()
	{
		// The page object takes the name and active flag, and T is added to the page itself. The
		// tween lives on a child named after the page plus Panel, with an Image to animate.
		GameObject page = SceneKit.Obj (name, parent, active);
		page.AddComponent<T> ();
		page.AddComponent<Text> ().text = name;
		TweenHandler t = SceneKit.Add<TweenHandler> (page, name + "Panel");
		t.gameObject.AddComponent<Image> ();
		t.m_EffectType = effect;
		// The slide direction, linear ease, 0.5 s time and full alpha and fill are the same for
		// every page. Only the effect type comes from the caller.
		t.m_SlideFrom = TweenHandler.e_SlideFrom.Left;
		t.effectType = iTween.EaseType.linear;
		t.mf_Time = 0.5f;
		t.mf_AlphaVal = 1f;
		t.mf_FillVal = 1f;
		return page;
	}

	/// <summary>
	/// A label that shows a state when its object is active.
	/// </summary>
	internal static GameObject Shown (GameObject parent, string name, string text, bool active)
	{
		// The label's GameObject is returned rather than the Text, and SetActive(active) alone
		// decides whether it shows.
		GameObject go = SceneKit.Label (parent, name, text).gameObject;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// The coin counter; returns its plus button, whose parent holds the click animation.
	/// </summary>
	internal static GameObject CoinBar (GameObject parent)
	{
		GameObject bar = SceneKit.Btn (parent, "CoinBar");
		// The bar itself is a button with a 0.2 click animation and an UpdateCoinCount that writes
		// to its Coins label.
		bar.AddComponent<UIButtonClickAnimation> ().mf_EffectVal = 0.2f;
		bar.AddComponent<UpdateCoinCount> ()._CoinText = SceneKit.Label (bar, "Coins");
		// The plus button is a child of the bar. Callers get the button and reach the animated bar
		// through its parent.
		return SceneKit.Btn (bar, "PlusButton");
	}
}
