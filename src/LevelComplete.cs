/*
 * Shows the results page. On Start it adds the level score plus a fixed 150 bonus to the stored
 * TotalMoney and totalScore, fills in the texts, reports the page to the ad manager, and shows the
 * win popup once 21 or more levels are unlocked. Its buttons return through the Loading scene with
 * Loading.LevelToLoad set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {

	public Text levelBonus;
	public Text levelScore;
	public Text totalScore;
	public Text totalCash;
	public GameObject gameWinPopUp;
	// Use this for initialization
	void Start () 
	{
		gameWinPopUp.SetActive (false);
		if(LevelManager._instance)
		{
			levelScore.text = LevelManager._instance.levelScore.ToString ();
			levelBonus.text = (150).ToString ();
			totalScore.text = (LevelManager._instance.levelScore + 150).ToString ();
			// For a levelScore of 300, this adds 450 to both TotalMoney and totalScore, and each
			// Start adds it again.
			PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+LevelManager._instance.levelScore + 150);
			totalCash.text = PlayerPrefs.GetInt("TotalMoney").ToString ();
			PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt ("totalScore") + LevelManager._instance.levelScore + 150);
		}

		if (AdManager.instance) {
			print ("call add in level " + PlayerPrefs.GetInt ("SelectedLevel"));			
			AdManager.instance.RunActions (AdManager.PageType.LC, PlayerPrefs.GetInt ("SelectedLevel"), PlayerPrefs.GetInt ("totalScore", 0));
		}

		// GameManager sets UnlockedLevels to the finished level plus 1, so finishing level 20
		// reaches 21 and shows this popup.
		if (PlayerPrefs.GetInt ("UnlockedLevels") >= 21) {
			gameWinPopUp.SetActive (true);
		}
	}
	public void OpenGameUrl(string gameUrl)
	{
		Application.OpenURL (gameUrl);
		print ("url "+gameUrl);
	}

	public void OnNextClick()
	{
		// Set to true here, unlike HomeClick, so MenuManager knows the menu was reached after a
		// win.
		MenuManager.fromLevelComplete = true;
		Loading.LevelToLoad = "MenuPage";
		Application.LoadLevel("Loading");
	}
	public void HomeClick()
	{
		MenuManager.fromLevelComplete = false;
		Loading.LevelToLoad = "MenuPage";
		Application.LoadLevel("Loading");
		
	}
	public void Replay()
	{
		Loading.LevelToLoad = "InGame";
		Application.LoadLevel("Loading");
	}
}
