using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes' stand-in: the build's scene list, and the few calls the scene files use to lay out
/// objects as a scene file would hold them. Art is a blank placeholder.
/// </summary>
public static class SceneKit
{
	static bool registered;

	/// <summary>
	/// Fills the engine's scene list in build order; LoadLevel by index follows this order.
	/// </summary>
	public static void Register ()
	{
		if (registered)
			return;
		registered = true;
		Host.AddScene ("MenuPage", MenuPageScene.Build);
		Host.AddScene ("pubg dailybonus", DailyBonusScene.Build);
		Host.AddScene ("Loading", LoadingScenes.BuildLoading);
		Host.AddScene ("InGame", InGameScene.Build);
		Host.AddScene ("F_Menu", FMenuScene.Build);
		Host.AddScene ("F_Upgrade", FUpgradeScene.Build);
		Host.AddScene ("LoadingScene", LoadingScenes.BuildLoadingScene);
		Host.AddScene ("Levels", LevelsScene.Build);
	}

	/// <summary>
	/// A new object under parent (or at the root), optionally inactive and tagged.
	/// </summary>
	public static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		if (tag != null)
			go.tag = tag;
		if (!active)
			go.SetActive (false);
		return go;
	}

	/// <summary>
	/// A new child object holding one component T.
	/// </summary>
	public static T Add<T> (GameObject parent, string name, bool active = true) where T : Component, new ()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	public static Text Label (GameObject parent, string name, string text = "")
	{
		Text t = Add<Text> (parent, name);
		t.text = text;
		return t;
	}

	/// <summary>
	/// A button: an Image and a Button on one object.
	/// </summary>
	public static GameObject Btn (GameObject parent, string name, bool active = true)
	{
		GameObject go = Obj (name, parent, active);
		go.AddComponent<Image> ();
		go.AddComponent<Button> ();
		return go;
	}
}
