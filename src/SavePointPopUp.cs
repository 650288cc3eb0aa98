/*
 * Countdown popup shown when health runs out. It freezes the vehicle, drains the circle each
 * frame, and calls LevelFailedCall when the time is up, unless a rewarded video reloads the game
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SavePointPopUp : MonoBehaviour {

	public float totalTime;
	public float saveTime;
	public Image circle;
	bool popUpIsShowing = true;

	void Start () {
		GameManager._instance.player.GetComponent<Rigidbody>().isKinematic = true;
		print (GameManager._instance.player.name+" name");
	}
	
	void Update () {
		if (popUpIsShowing) {
			// Drains 0.05 per frame: with saveTime and totalTime both at 5, the circle empties
			// after 100 frames.
			saveTime -= 0.05f;
			circle.fillAmount = saveTime / totalTime;
			if (saveTime <= 0) {
				gameObject.SetActive (false);
				GameManager._instance.LevelFailedCall ();
				popUpIsShowing = false;
			}
		}
	}
	
	public void ContinueGame () {
		WatchVideoToContinue ();
	}
	
	public void WatchVideoToContinue () {
		Debug.Log ("---- MenuWatchVideo Click");
		
		// On a false result nothing happens and the countdown carries on.
		AdManager.instance.ShowRewardVideoWithCallback (delegate (bool result) {
			if (result) {
				Time.timeScale = 1;
				gameObject.SetActive (false);
				Application.LoadLevel ("Loading");
				Loading.LevelToLoad = "InGame";
			}
		});
	}
	

}
