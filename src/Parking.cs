/*
 * Times how long the vehicle stays parked. FrontTrigger zones set isFront and isBack, and while
 * both are true the timer grows and fills the parking bar until it passes parkingTime and
 * completes the level.
 */
using UnityEngine;

public class Parking : MonoBehaviour 
{
	public bool isParking;
	public float parkingTime;
	public bool isFront;
	public bool isBack;
	float timer;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isFront && isBack)
		{

			// The timer grows by a fixed 0.02 per frame, not by elapsed seconds. With a
			// parkingTime of 2, the level completes after about 100 frames.
			timer +=0.02f;
			if(timer<=parkingTime)
			{
				InGameUiManager._instance.parkingBar.transform.parent.gameObject.SetActive (true);
				InGameUiManager._instance.parkingBar.fillAmount = timer/parkingTime;
			}
			// The active-bar check lets LevelCompleteCall run only once, because the bar is hidden
			// straight after.
			if(timer>parkingTime && InGameUiManager._instance.parkingBar.transform.parent.gameObject.activeInHierarchy)
			{
				InGameUiManager._instance.parkingBar.transform.parent.gameObject.SetActive (false);
				GameManager._instance.LevelCompleteCall ();			
			}
		}
		else if(InGameUiManager._instance.parkingBar.transform.parent.gameObject.activeInHierarchy)
		{
			InGameUiManager._instance.parkingBar.transform.parent.gameObject.SetActive (false);
			// Leaving either zone resets progress to zero.
			timer = 0;
		}
	}
}
