/*
 * Builds the menu game's menu scene. It creates the managers, a menu camera with four camera
 * positions, the menu car, and a showroom built with false as the flag. A MenuManager gets an
 * AllMenus array holding the main, car, level and shop menus in that order. Each menu is then
 * filled: the main menu gets the more-games button, the car menu a CarSelection with 11 cars and
 * prices, the level menu a LevelSelection with 20 level buttons, and the shop menu the store
 * scripts. AddSoundManager is shared with InGameScene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu game's menu: main menu, car showroom (11 cars), level selection (20 levels) and shop.
/// </summary>
public static class MenuPageScene
{
	public static void Build ()
	{
		AddSoundManager ();
		SceneKit.Obj ("AdManager").AddComponent<AdManager> ();
		SceneKit.Obj ("PlayServicesController").AddComponent<PlayServicesController> ();

		GameObject cam = SceneKit.Obj ("MenuCamera");
		CamForTS camForTS = cam.AddComponent<CamForTS> ();
		camForTS.Truck_CamPos = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			camForTS.Truck_CamPos[i] = SceneKit.Obj ("CamPos" + i);
			// Positions step 10 units along x and 15 degrees of yaw, each pitched 10 degrees.
			// CamPos2, for example, is at (20, 3, -8) and turned 30 degrees.
			camForTS.Truck_CamPos[i].transform.position = new Vector3 (i * 10, 3, -8);
			camForTS.Truck_CamPos[i].transform.rotation = Quaternion.Euler (10, i * 15, 0);
		}
		// The camera starts 0.5 units along x from CamPos0 and takes CamPos0's rotation.
		cam.transform.position = new Vector3 (0.5f, 3, -8);
		cam.transform.rotation = camForTS.Truck_CamPos[0].transform.rotation;

		GameObject menuCar = SceneKit.Obj ("MenuCar");
		GameObject showroom = SceneKit.Obj ("ShowroomCars", null, false);

		GameObject canvas = SceneKit.Obj ("Canvas");
		MenuManager menu = SceneKit.Obj ("MenuManager").AddComponent<MenuManager> ();
		menu.menucar = menuCar;
		menu.allVsCars = showroom;
		// Only MainMenu lacks the false flag. Indices 0 to 3 are used below, so the order matters.
		menu.AllMenus = new GameObject[] {
			SceneKit.Obj ("MainMenu", canvas),
			SceneKit.Obj ("CarSelectionMenu", canvas, false),
			SceneKit.Obj ("LevelSelectionMenu", canvas, false),
			SceneKit.Obj ("ShopMenu", canvas, false)
		};

		GameObject moreGames = SceneKit.Btn (menu.AllMenus[0], "MoreGames");
		moreGames.AddComponent<MoreGamesBtn> ();
		UpdateMoregamesCount moreCount = SceneKit.Add<UpdateMoregamesCount> (moreGames, "MoreGamesCount");
		moreCount._CountText = moreCount.gameObject.AddComponent<Text> ();

		GameObject carPage = menu.AllMenus[1];
		CarSelection cars = carPage.AddComponent<CarSelection> ();
		cars.MoneyAvail = SceneKit.Label (carPage, "Money");
		cars.PricePatch = SceneKit.Obj ("PricePatch", carPage);
		cars.PriceText = SceneKit.Label (cars.PricePatch, "Price");
		cars.BuyButton = SceneKit.Btn (carPage, "BuyButton");
		cars.PlayButton = SceneKit.Btn (carPage, "PlayButton");
		cars.Lock = SceneKit.Obj ("Lock", carPage);
		// Eleven prices for eleven cars: car 1 is free and car 11 costs 6000. The length must
		// match the three arrays and the loop below.
		cars.carPrices = new int[] { 0, 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 5000, 6000 };
		cars.AllDinos = new GameObject[11];
		cars.AllSpecs = new GameObject[11];
		cars.Carnames = new GameObject[11];
		for (int i = 0; i < 11; i++) {
			// Showroom cars are children of the showroom object, while specs and names sit on the
			// car page.
			cars.AllDinos[i] = SceneKit.Obj ("ShowroomCar" + (i + 1), showroom);
			cars.AllSpecs[i] = SceneKit.Obj ("Specs" + (i + 1), carPage);
			cars.Carnames[i] = SceneKit.Label (carPage, "CarName" + (i + 1), "Car " + (i + 1)).gameObject;
		}

		GameObject levelPage = menu.AllMenus[2];
		LevelSelection levels = levelPage.AddComponent<LevelSelection> ();
		levels.scrollRect = levelPage.AddComponent<ScrollRect> ();
		GameObject content = SceneKit.Obj ("LevelContent", levelPage);
		// The level content starts at local x = -580 and carries LsContentPosition.
		content.transform.localPosition = new Vector3 (-580, 0, 0);
		content.AddComponent<LsContentPosition> ();
		for (int n = 1; n <= 20; n++) {
			LoadCurrentLevel level = SceneKit.Btn (content, "Level" + n).AddComponent<LoadCurrentLevel> ();
			// levelNum runs from 1 to 20, matching the object names.
			level.levelNum = n;
			level.lockImg = SceneKit.Add<Image> (level.gameObject, "Level" + n + "Lock");
		}

		// The shop menu holds both StoreManager and WatchVideoForCoins.
		menu.AllMenus[3].AddComponent<StoreManager> ();
		menu.AllMenus[3].AddComponent<WatchVideoForCoins> ();
	}

	/// <summary>
	/// The SoundManager of both menu-game scenes: music 0 (menu or gameplay), 1 level complete,
	/// 2 level failed; sound 0 the click, 1 the pickup.
	/// </summary>
	public static void AddSoundManager ()
	{
		SoundManager sound = SceneKit.Obj ("SoundManager").AddComponent<SoundManager> ();
		// Music sources are named Music0 to Music2 and indexed by the numbers in the summary. The
		// click and pickup sources are bgSounds 0 and 1.
		sound.bgMusic = new AudioSource[3];
		for (int i = 0; i < 3; i++)
			sound.bgMusic[i] = SceneKit.Add<AudioSource> (sound.gameObject, "Music" + i);
		sound.bgSounds = new AudioSource[] {
			SceneKit.Add<AudioSource> (sound.gameObject, "ClickSound"),
			SceneKit.Add<AudioSource> (sound.gameObject, "PickupSound")
		};
	}
}
