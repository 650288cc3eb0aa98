/*
 * Builds the stunt level: shared sounds and ads, a follow camera and a finish camera, 36 cars in a
 * row, mobile controls, a walking character, and an InGameUIHandler that receives every page, bar
 * and label. The scene opens on vehicle selection. Only the selection page and the character
 * controls are built as shown; the driving HUD and result pages start hidden, and each car's
 * controller is disabled. The builder then places the finish 500 units ahead, the helicopter with
 * its three-point path, and the named trigger zones. Views supplies both the camera's points and
 * each car's.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "Levels": the stunt level, opening on vehicle selection (the character walks into the cars),
/// with its HUD and result pages, the finish, the helicopter, the zones and the props.
/// </summary>
public static class LevelsScene
{
	public static void Build ()
	{
		FMenuScene.Sounds ();
		SceneKit.Obj ("AdManager").AddComponent<AdManager> ();
		CameraSmoothFollow cam = SceneKit.Obj ("GameCamera", null, true, "GameCamera").AddComponent<CameraSmoothFollow> ();
		// These are the follow camera's own distance and height. The three cameraPoints from Views
		// start at 6 and 2, so they differ from these values.
		cam.distance = 8f;
		cam.height = 3f;
		cam.cameraPoints = Views (3);
		FinishCameraHandler fin = SceneKit.Obj ("FinishCamera", null, true, "FinishCam").AddComponent<FinishCameraHandler> ();
		fin.finishView = FMenuScene.Shown (fin.gameObject, "FinishView", "finish view", false);
		fin.effect = SceneKit.Add<ParticleSystem> (fin.gameObject, "FinishEffect");
		// One shared impact object, built with false as the flag, is given to every car as
		// obj_CollisionEffect.
		GameObject impact = SceneKit.Obj ("ImpactEffect", null, false);

		InGameCarHandler cars = SceneKit.Obj ("Cars").AddComponent<InGameCarHandler> ();
		cars.cars = new GameObject[36];
		for (int i = 0; i < 36; i++)
		{
			string n = "Car" + (i + 1);
			GameObject car = SceneKit.Obj (n, cars.gameObject);
			// Cars stand 6 units apart along x: Car1 at 0 and Car36 at 210.
			car.transform.position = new Vector3 (6f * i, 0f, 0f);
			VehicleController vc = car.AddComponent<VehicleController> ();
			vc.iVehicleNo = i + 1;
			// The door is built with false as the flag. The open position sits 2 units along the
			// car's local -x.
			vc._carDOOR = SceneKit.Obj (n + "Door", car, false);
			vc._carOpenPos = SceneKit.Obj (n + "OpenPos", car).transform;
			vc._carOpenPos.localPosition = new Vector3 (-2f, 0f, 0f);
			vc._cameraVal = Views (7);
			vc.obj_Fire = FMenuScene.Shown (car, n + "Fire", n + " on fire", false);
			// Each car gets two booster particle systems, a left one and a right one.
			vc.mpart_Booster = new ParticleSystem[] { SceneKit.Add<ParticleSystem> (car, n + "BoosterL"), SceneKit.Add<ParticleSystem> (car, n + "BoosterR") };
			vc.obj_CollisionEffect = impact;
			// The car controller is added disabled, so its Update does not run until a script
			// enables it.
			car.AddComponent<RCC_CarControllerV3> ().enabled = false;
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Collider> ();
			cars.cars[i] = car;
		}

		RCC_MobileButtons mobile = SceneKit.Obj ("MobileControls").AddComponent<RCC_MobileButtons> ();
		mobile.steeringWheel = SceneKit.Obj ("SteeringWheel", mobile.gameObject);
		mobile.pedalButtons = SceneKit.Obj ("PedalButtons", mobile.gameObject);
		// The character is built with false as the flag and carries an Animator and a Collider.
		GameObject player = SceneKit.Obj ("MyChar", null, false);
		player.AddComponent<Animator> ();
		player.AddComponent<Collider> ();

		InGameUIHandler ui = SceneKit.Obj ("UI").AddComponent<InGameUIHandler> ();
		GameObject go = ui.gameObject;
		// No textures are given, so _textures is empty.
		ui._textures = new Texture[0];
		ui._camScript = cam;
		ui._Player = player;
		ui.script_RCC_Mobile = mobile;
		// Here the coin bar is a child of the UI object, and obj_PlusButton gets its plus button.
		ui.obj_PlusButton = FMenuScene.CoinBar (go);
		ui.obj_CoinShop = SceneKit.Btn (go, "CoinShopButton");
		ui.obj_Free500 = SceneKit.Btn (go, "Free500Button");

		// This is the only Page called with true, and CharacterControls is the only Shown label
		// here given true. Together they make the scene open on choosing a car.
		ui.obj_VS = FMenuScene.Page<PopUpAnimationHandler> ("VehicleSelectionPage", go, TweenHandler.e_EffectType.Scale, true);
		ui.obj_CC = FMenuScene.Shown (go, "CharacterControls", "walk to a car", true);
		ui.btn_UnlockVehicles_VS = SceneKit.Btn (ui.obj_VS, "UnlockVehiclesVS");
		ui.obj_Unlocked = FMenuScene.Shown (ui.obj_VS, "Unlocked", "vehicle open", false);
		ui.obj_Locked = FMenuScene.Shown (ui.obj_VS, "Locked", "vehicle locked", false);
		// The buy and video-unlock buttons sit under Locked, so they follow its visibility. Their
		// price and count labels sit under the buttons.
		ui.obj_BuyBtn = SceneKit.Btn (ui.obj_Locked, "BuyButton");
		ui.txt_BuyVal = SceneKit.Label (ui.obj_BuyBtn, "BuyPrice");
		ui.obj_VideoUnlockBtn = SceneKit.Btn (ui.obj_Locked, "VideoUnlockButton");
		ui.txt_VideoVal = SceneKit.Label (ui.obj_VideoUnlockBtn, "VideoCount");
		ui.obj_ShareUnlockBtn = FMenuScene.Shown (ui.obj_Locked, "ShareUnlockButton", "share to unlock", false);

		ui.obj_Shop = FMenuScene.Page<PopUpAnimationHandler> ("ShopPage", go);
		ui.obj_FreeCash = FMenuScene.Page<PopUpAnimationHandler> ("FreeCashPage", go);
		ui.obj_Rate = FMenuScene.Page<PopUpAnimationHandler> ("RatePage", go);
		ui.obj_Share = FMenuScene.Page<PopUpAnimationHandler> ("SharePage", go);
		// Pause, help and task are plain labels from Shown, not animated pages.
		ui.obj_Pause = FMenuScene.Shown (go, "PausePage", "paused", false);
		ui.mg_HelpObj = FMenuScene.Shown (go, "HelpPage", "help", false);
		ui.mg_TaskObj = FMenuScene.Shown (go, "TaskPage", "task", false);

		// The driving HUD starts hidden and holds the gas bar, the damage bar and the controls
		// button.
		ui.obj_InGame = FMenuScene.Shown (go, "InGameHud", "driving", false);
		ui._GasImg = SceneKit.Add<Image> (ui.obj_InGame, "GasBar");
		ui.img_DamageVal = SceneKit.Add<Image> (ui.obj_InGame, "DamageBar");
		ui.mImg_btnControl = SceneKit.Btn (ui.obj_InGame, "ControlsButton").GetComponent<Image> ();
		ui.msprite_Steering = new Sprite { name = "SteeringIcon" };
		// Both sprites are bare and carry only a name.
		ui.msprite_Button = new Sprite { name = "ButtonsIcon" };
		ui.Airtime_val = SceneKit.Obj ("AirTime", go, false);
		// The air-time text sits under AirTime, which is built with false as the flag.
		ui.txt_AirTimeVal = SceneKit.Label (ui.Airtime_val, "AirTimeText");

		// The complete and failed pages mirror each other. The failed page's labels carry the LF
		// suffix.
		GameObject lc = ui.obj_LC = FMenuScene.Page<PopUpAnimationHandler> ("LevelCompletePage", go);
		ui.txt_Rewards = SceneKit.Label (lc, "Rewards");
		ui.txt_LevelsRewards = SceneKit.Label (lc, "LevelRewards");
		ui.txt_AirTimeRewards = SceneKit.Label (lc, "AirTimeRewards");
		ui.txt_DestructionRewards = SceneKit.Label (lc, "DestructionRewards");
		ui.txt_AirTimeLC = SceneKit.Label (lc, "AirTimeLC");
		ui._2XButton = SceneKit.Btn (lc, "2XButton");
		ui.btn_UnlockVehicles_LC = SceneKit.Btn (lc, "UnlockVehiclesLC");
		ui.obj_bestScore = FMenuScene.Shown (lc, "BestScore", "new best", false);
		GameObject lf = ui.obj_LF = FMenuScene.Page<PopUpAnimationHandler> ("LevelFailedPage", go);
		ui.txt_Rewards_LF = SceneKit.Label (lf, "RewardsLF");
		ui.txt_LevelsRewards_LF = SceneKit.Label (lf, "LevelRewardsLF");
		ui.txt_AirTimeRewards_LF = SceneKit.Label (lf, "AirTimeRewardsLF");
		ui.txt_DestructionRewards_LF = SceneKit.Label (lf, "DestructionRewardsLF");
		ui.txt_AirTimeLF = SceneKit.Label (lf, "AirTimeLF");
		ui.btn_UnlockLevels_LF = SceneKit.Btn (lf, "UnlockLevelsLF");

		// Finish is tagged Finish, sits at z = 500, and carries a collider and
		// TriggerForFinishCamera.
		GameObject goal = SceneKit.Obj ("Finish", null, true, "Finish");
		goal.transform.position = new Vector3 (0f, 0f, 500f);
		goal.AddComponent<Collider> ();
		goal.AddComponent<TriggerForFinishCamera> ();

		HelicopterController heli = SceneKit.Obj ("Helicopter").AddComponent<HelicopterController> ();
		heli.transform.position = new Vector3 (0f, 30f, 200f);
		heli.gameObject.AddComponent<Collider> ();
		// The path points are top-level objects, not children of the helicopter. They sit at x =
		// 20, 40 and 60, at the helicopter's height of 30 and z of 200, so they stay put when it
		// moves.
		heli.path = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			heli.path[i] = SceneKit.Obj ("HeliPoint" + (i + 1)).transform;
			heli.path[i].position = new Vector3 (20f * (i + 1), 30f, 200f);
		}
		// HeliTrigger is a child of the helicopter with its own collider.
		SceneKit.Obj ("HeliTrigger", heli.gameObject).AddComponent<Collider> ();

		// Each zone is a top-level object with the listed name and only a Collider.
		foreach (string zone in new string[] { "RampEntryCamera", "RampExitCamera", "CircelEntry", "CircelExit", "JumpEntryCamera", "JumpExitCamera", "LevelFail",
			"CameraGoAway_Speed_Max_300", "CameraGoAway_Speed_Max_400", "CameraGoAway_Speed_Max_350", "ShowVerticalRamp", "Boosters_on", "SoccerBall", "BowlingPin" })
			SceneKit.Obj (zone).AddComponent<Collider> ();
	}

	/// <summary>
	/// Camera views, each farther and higher than the one before.
	/// </summary>
	static CameraValues[] Views (int count)
	{
		CameraValues[] v = new CameraValues[count];
		// View i is 6 + i away and 2 + 0.5 i high, so three views give (6, 2), (7, 2.5) and (8,
		// 3).
		for (int i = 0; i < count; i++)
			v[i] = new CameraValues { _fDistance = 6f + i, _fHeight = 2f + 0.5f * i };
		return v;
	}
}
