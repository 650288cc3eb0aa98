using UnityEngine;

/// <summary>
/// "Loading" (menu game) and "LoadingScene" (stunt game): each loads Loading.LevelToLoad.
/// </summary>
public static class LoadingScenes
{
	public static void BuildLoading ()
	{
		SceneKit.Obj ("Loading").AddComponent<Loading> ();
	}

	public static void BuildLoadingScene ()
	{
		SceneKit.Obj ("LoadingScene").AddComponent<Loading> ();
	}
}
