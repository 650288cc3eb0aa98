/*
 * Builds the garage scene. It starts with the shared sound sources and a level scroll of 20
 * buttons with lock labels, which go to LevelSelectionHandler. It then sets up an UpgradeManager
 * with two cameras, a vehicle stage with three points along x, 36 vehicle labels, the price table,
 * and pages made by FMenuScene.Page with PageAnimHandler. The scroll object is shared: it holds
 * the level buttons and is also UpgradeManager's mg_Scroll.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "F_Upgrade": the garage with its 36 vehicles on the stage, its pages and the level buttons.
/// </summary>
public static class FUpgradeScene
{
	public static void Build ()
	{
		FMenuScene.Sounds ();
		GameObject ui = SceneKit.Obj ("UI");

		LevelSelectionHandler ls = SceneKit.Obj ("LevelSelection").AddComponent<LevelSelectionHandler> ();
		GameObject scroll = SceneKit.Obj ("LevelScroll", ui, false);
		ls.levelButtons = new Button[20];
		ls.lockIcons = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			GameObject b = SceneKit.Btn (scroll, "LevelButton" + (i + 1));
			ls.levelButtons[i] = b.GetComponent<Button> ();
			// Buttons and locks share an index: lockIcons[i] is a label under levelButtons[i],
			// named for level i + 1.
			ls.lockIcons[i] = SceneKit.Label (b, "Lock" + (i + 1), "level " + (i + 1) + " locked").gameObject;
		}

		UpgradeManager um = SceneKit.Obj ("Garage").AddComponent<UpgradeManager> ();
		um.mg_Scroll = scroll;
		um.cam1 = SceneKit.Obj ("Camera1");
		um.cam2 = SceneKit.Obj ("Camera2", null, false);
		um.allcarsset = SceneKit.Obj ("AllCarsSet");
		um.skip_btn = SceneKit.Btn (ui, "SkipButton");
		um.allcarsmainset = SceneKit.Obj ("AllCarsMainSet", null, false);
		um.mg_VehicleObj = SceneKit.Obj ("VehicleObj", um.allcarsmainset);
		um.mg_Stage = SceneKit.Obj ("Stage", um.mg_VehicleObj);
		um.mg_Stage.AddComponent<RotateObject> ();
		// The start, showcase and end points sit at x = -10, 0 and 10, so a vehicle crosses 20
		// units from start to end, with the showcase in the middle.
		um.mt_StPoint = Point ("StartPoint", um.mg_VehicleObj, -10f);
		um.mt_ShowcasePos = Point ("ShowcasePoint", um.mg_VehicleObj, 0f);
		um.mt_EndPoint = Point ("EndPoint", um.mg_VehicleObj, 10f);
		um.mg_Vehicles = new GameObject[36];
		// This is the same 36-entry array, not a copy, because arrays are references. Writing
		// through mi_VehicleCost changes StaticVariables._BuyCost.
		um.mi_VehicleCost = StaticVariables._BuyCost;
		for (int i = 0; i < 36; i++)
			um.mg_Vehicles[i] = FMenuScene.Shown (um.mg_VehicleObj, "Vehicle" + i, "vehicle " + i, false);

		um.Text_TotalCoins = SceneKit.Label (ui, "TotalCoins");
		// The array is empty, so there are no in-app labels to fill.
		um.Text_InappText = new Text[0];
		um.mg_Btns = FMenuScene.Page<PageAnimHandler> ("ButtonsPage", ui);
		um.mg_Upgrade = FMenuScene.Page<PageAnimHandler> ("UpgradePage", ui, TweenHandler.e_EffectType.Slide);
		um.mg_Store = FMenuScene.Page<PageAnimHandler> ("StorePage", ui);
		um.mg_Levelselect = FMenuScene.Page<PageAnimHandler> ("LevelSelectPage", ui);
		um.mg_BtnNext = SceneKit.Btn (um.mg_Upgrade, "NextButton");
		um.mg_BtnPrev = SceneKit.Btn (um.mg_Upgrade, "PrevButton");
		// Play and share are visible labels rather than buttons. Buy is a real button and carries
		// the cost label.
		um.mg_BtnPlay = FMenuScene.Shown (um.mg_Btns, "PlayButton", "play", true);
		um.mg_BtnBuy = SceneKit.Btn (um.mg_Btns, "BuyButton");
		um.mg_BtnFB = FMenuScene.Shown (um.mg_Btns, "ShareButton", "share to unlock", true);
		um.Text_VehicleCost = SceneKit.Label (um.mg_BtnBuy, "VehicleCost");
		um.mg_Btn75offer = SceneKit.Btn (ui, "Offer75Button", false);
		um.mg_UAVehicles = FMenuScene.Shown (ui, "UnlockAllVehiclesPopup", "unlock all vehicles", false);
		um.mg_UALevels = FMenuScene.Shown (ui, "UnlockAllLevelsPopup", "unlock all levels", false);
	}

	static Transform Point (string name, GameObject parent, float x)
	{
		Transform t = SceneKit.Obj (name, parent).transform;
		// This sets the world position, so the parent's position does not shift the point.
		t.position = new Vector3 (x, 0f, 0f);
		return t;
	}
}
