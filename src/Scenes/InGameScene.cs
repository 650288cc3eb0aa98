/*
 * Builds the parking game's play scene: sound and ad managers, a follow camera, a HUD with mobile
 * controls, seven result and help pages, 11 cars, 20 levels each with a checkpoint and a parking
 * spot, a theme manager and the collectables. The UI manager, GameManager and car handler are
 * separate objects that receive shared references: cam goes to both managers, and hud and the
 * pages array go to the UI manager. Cars and levels are built with false as the flag, and the
 * managers pick them from their arrays.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "InGame": the parking game with 20 levels and 11 cars.
/// </summary>
public static class InGameScene
{
	public static void Build ()
	{
		// This scene uses the menu game's SoundManager, not the stunt game's SoundsHandler.
		MenuPageScene.AddSoundManager ();
		SceneKit.Obj ("AdManager").AddComponent<AdManager> ();

		CameraSmoothFollow cam = SceneKit.Obj ("GameCamera", null, true, "GameCamera").AddComponent<CameraSmoothFollow> ();
		// Three camera points, each given by View as distance, then height.
		cam.cameraPoints = new CameraValues[] { View (6, 2.5f), View (9, 4), View (4, 1.5f) };

		GameObject canvas = SceneKit.Obj ("Canvas");
		GameObject hud = SceneKit.Obj ("Hud", canvas);
		RCC_MobileButtons controls = SceneKit.Add<RCC_MobileButtons> (hud, "MobileControls");
		controls.steeringWheel = SceneKit.Obj ("SteeringWheel", controls.gameObject);
		controls.pedalButtons = SceneKit.Obj ("PedalButtons", controls.gameObject);

		// The order of pageNames fixes the allPages indices: 0 complete, 2 review, 5
		// BluePrintPage, which also holds bluePrintImage. Reordering it breaks the uses of
		// pages[0], pages[2] and pages[5] below.
		string[] pageNames = { "LevelCompletePage", "LevelFailedPage", "ReviewPage", "PausePage", "InfoPage", "BluePrintPage", "BluePrintHelpPage" };
		GameObject[] pages = new GameObject[pageNames.Length];
		for (int i = 0; i < pages.Length; i++)
			pages[i] = SceneKit.Obj (pageNames[i], canvas, false);
		LevelComplete complete = pages[0].AddComponent<LevelComplete> ();
		complete.levelScore = SceneKit.Label (pages[0], "LevelScore");
		complete.levelBonus = SceneKit.Label (pages[0], "LevelBonus");
		complete.totalScore = SceneKit.Label (pages[0], "TotalScore");
		complete.totalCash = SceneKit.Label (pages[0], "TotalCash");
		complete.gameWinPopUp = SceneKit.Obj ("GameWinPopUp", pages[0], false);
		pages[1].AddComponent<LevelFailed> ();
		SavePointPopUp review = pages[2].AddComponent<SavePointPopUp> ();
		// The review countdown starts full, with saveTime equal to totalTime at 10.
		review.totalTime = 10;
		review.saveTime = 10;
		review.circle = SceneKit.Add<Image> (pages[2], "SaveCircle");

		InGameCarHandler carHandler = SceneKit.Obj ("Cars").AddComponent<InGameCarHandler> ();
		carHandler.cars = new GameObject[11];
		// Cars are numbered 1 to 11 in iVehicleNo and in their names, and stored at index i - 1.
		for (int i = 1; i <= 11; i++) {
			GameObject car = SceneKit.Obj ("Car" + i, carHandler.gameObject, false);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Collider> ();
			car.AddComponent<RCC_CarControllerV3> ();
			VehicleController vehicle = car.AddComponent<VehicleController> ();
			vehicle.iVehicleNo = i;
			vehicle._cameraVal = new CameraValues[7];
			// Each car gets seven views that grow with j: j = 0 gives distance 5 and height 2, and
			// j = 6 gives 11 and 5.
			for (int j = 0; j < 7; j++)
				vehicle._cameraVal[j] = View (5 + j, 2 + j * 0.5f);
			vehicle.mpart_Booster = new ParticleSystem[0];
			// Each car gets a child tagged FrontTrigger with its own collider.
			SceneKit.Obj ("Car" + i + "Trigger", car, true, "FrontTrigger").AddComponent<Collider> ();
			carHandler.cars[i - 1] = car;
		}

		// InGameUiManager.Start activates the car before GameManager.Start looks for it.
		InGameUiManager ui = SceneKit.Obj ("InGameUiManager").AddComponent<InGameUiManager> ();
		ui.Hud = hud;
		ui.allPages = pages;
		ui._camScript = cam;
		ui.script_RCC_Mobile = controls;
		ui.healthBar = SceneKit.Add<Image> (hud, "HealthBar");
		ui.healthBar.fillAmount = 1;
		ui.parkingBar = SceneKit.Add<Image> (SceneKit.Obj ("ParkingBarBack", hud), "ParkingBar");
		ui.bluePrintTxt = SceneKit.Label (hud, "BluePrintCount");
		ui.bluePrintImage = SceneKit.Obj ("BluePrintImage", pages[5]);
		ui.mImg_btnControl = SceneKit.Btn (hud, "ControlsButton").GetComponent<Image> ();
		ui.msprite_Steering = new Sprite { name = "SteeringIcon" };
		ui.msprite_Button = new Sprite { name = "ButtonIcon" };

		GameManager game = SceneKit.Obj ("GameManager").AddComponent<GameManager> ();
		game.playerHealth = 3;
		game._camScript = cam;
		game.allLevels = new GameObject[20];
		for (int n = 1; n <= 20; n++) {
			GameObject level = SceneKit.Obj ("Level" + n, null, false);
			LevelManager manager = level.AddComponent<LevelManager> ();
			// The score grows with the level, so Level7 is worth 700.
			manager.levelScore = 100 * n;
			manager.checkPoints = new GameObject[] { SceneKit.Obj ("CheckPoint" + n, level) };
			// The checkpoint sits 20 units behind the level origin. The spot switches sides by
			// parity and moves 10 units further per level, so Level3's spot is at (-15, 0, 30) and
			// Level4's at (15, 0, 40).
			manager.checkPoints[0].transform.localPosition = new Vector3 (0, 0, -20);
			GameObject spot = SceneKit.Obj ("Parking" + n, level);
			spot.transform.localPosition = new Vector3 (n % 2 == 0 ? 15 : -15, 0, 10 * n);
			spot.AddComponent<Parking> ().parkingTime = 2;
			SceneKit.Add<FrontTrigger> (spot, "FrontZone" + n).gameObject.AddComponent<Collider> ();
			// Each spot has two FrontTrigger zones, and only the back one sets isBack.
			FrontTrigger back = SceneKit.Add<FrontTrigger> (spot, "BackZone" + n);
			back.isBack = true;
			back.gameObject.AddComponent<Collider> ();
			game.allLevels[n - 1] = level;
		}

		ThemeManager theme = SceneKit.Obj ("ThemeManager").AddComponent<ThemeManager> ();
		// One new skybox material is made, and the rain is built with false as the flag.
		theme.skyBoxes = new Material[] { new Material () };
		theme.rain = SceneKit.Obj ("Rain", theme.gameObject, false);
		theme.directionLight = SceneKit.Add<Light> (null, "DirectionalLight");

		Box (SceneKit.Obj ("CollectableObjects"), "SurpriseBox");
		Box (SceneKit.Obj ("CollectableObjectLuckyBox"), "LuckyBox");
		SceneKit.Obj ("Obstacle").AddComponent<Collider> ();
		DestroyObject smoke = SceneKit.Add<DestroyObject> (null, "StartSmoke");
		// The start smoke carries a DestroyObject with time 3 and a ParticleSystem.
		smoke.time = 3;
		smoke.gameObject.AddComponent<ParticleSystem> ();
	}

	static CameraValues View (float distance, float height)
	{
		// Only distance and height are set; the other CameraValues fields keep their defaults.
		return new CameraValues { _fDistance = distance, _fHeight = height };
	}

	static void Box (GameObject parent, string name)
	{
		// Both kinds of collectable use this: a SurpriseBox with its own collider, a model child,
		// and a particle child built with false as the flag.
		SurpriseBox box = SceneKit.Add<SurpriseBox> (parent, name);
		box.gameObject.AddComponent<Collider> ();
		box.box = SceneKit.Obj (name + "Model", box.gameObject);
		box.objectParticle = SceneKit.Obj (name + "Particle", box.gameObject, false);
	}
}
