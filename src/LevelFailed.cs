/*
 * Failure page. It reports itself to the ad manager with a score of 0 and sends the player back
 * through the Loading scene.
 */
using UnityEngine;

public class LevelFailed : MonoBehaviour {

	void Start () {
		if(AdManager.instance
		   )
		{
			AdManager.instance.RunActions(AdManager.PageType.LF,PlayerPrefs.GetInt("SelectedLevel"), 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void RetryGame()
	{
		// Retry reopens whichever scene is active now.
		Loading.LevelToLoad = Application.loadedLevelName;
		Application.LoadLevel("Loading");
	}
	public void Home()
	{

		MenuManager.fromLevelComplete = false;
		Loading.LevelToLoad = "MenuPage";
		Application.LoadLevel("Loading");
		
	}
}
