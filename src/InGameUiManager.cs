using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Page indexes for allPages are listed below; GameManager relies on that order.
/// </summary>
public class InGameUiManager : MonoBehaviour {

	public static InGameUiManager _instance;
	public GameObject Hud;
	public Image healthBar;
	public Image parkingBar;
	public GameObject bluePrintImage;
	public Text bluePrintTxt;
	public GameObject[] allPages;

	public CameraSmoothFollow _camScript;
	GameObject obj_SelectedVehicle;
	// 0 is levelComplete
	// 1 is levelFailed
	// 2 is review
	// 3 pause page
	// 4 ingameInfo
	// 5  BluePrint Collected
	// 6 BluePrint Help

	// VARIABLE TO RUN THE CAR IN MOBILE
	public RCC_MobileButtons script_RCC_Mobile;
	public Image mImg_btnControl;
	public Sprite msprite_Steering;
	public Sprite msprite_Button;

	/// <summary>
	/// The 0.01s delay lets the mobile buttons initialise before ControlsSet runs.
	/// </summary>
	void Start () 
	{
		// CONTROL THE STEERING ICON AND BUTTON OF CAR MOVEMENT
		Invoke ("ControlsSet", 0.01f);
		obj_SelectedVehicle = InGameCarHandler.instance.GetCharSelected (); 

		// _instance is set after the vehicle lookup, so GameManager.Start, which calls into this,
		// must run after this Start.
		_instance = this;
		parkingBar.transform.parent.gameObject.SetActive (false);
		bluePrintTxt.text = PlayerPrefs.GetInt ("bluePrintCount").ToString();

	}

	// TO CONTROLS SET
	public void ControlsSet()
	{
		script_RCC_Mobile.ControlsSet ();
	}


	public void PauseGame()
	{
		GameManager._instance.PauseGame ();
	}
	public void CloseHelp()
	{
		allPages [4].SetActive (false);
		Hud.SetActive (true);
	}

	// TO CHANGE CONTROL TO RUN THE CAR
	public void ChangeControls()
	{
		script_RCC_Mobile.ChangeControls ();
	}

	// CHANGE IMAGE OF CAR MOVEMENT IN MOBILE
	public void ChangeImage()
	{
		switch(StaticVariables.mControlState)
		{
		case eCONTROLS.Steering:
			mImg_btnControl.sprite = msprite_Button;
			break;
		case eCONTROLS.Button:
			mImg_btnControl.sprite = msprite_Steering;
			break;

		}
	}
	
	public void ShowInGameAfterLevelsShown()
	{
		StaticVariables.mGameState = eGameState.GamePlay;
		Hud.SetActive (true);
		// Level 1 opens the help page instead of the HUD; CloseHelp brings the HUD back.
		if(PlayerPrefs.GetInt ("SelectedLevel") == 1)
		{
			allPages [4].SetActive (true);
			Hud.SetActive(false);
		}
		
		_camScript.gameObject.SetActive (true);
		// Camera distance and height come from entry 2 of the selected vehicle's camera values.
		_camScript.UpdateCameraDistanceVal (obj_SelectedVehicle.GetComponent<VehicleController> ()._cameraVal [2]._fDistance);
		_camScript.UpdateCameraHeightVal (obj_SelectedVehicle.GetComponent<VehicleController> ()._cameraVal [2]._fHeight);
		_camScript.ChangeModeOfCamera (CameraSmoothFollow.eCameraMode.MoveCamera,null);
		_camScript.ChangeTarget (obj_SelectedVehicle.transform);
	}
	/// <summary>
	/// Adds one blueprint to the saved count, then animates the popup in.
	/// </summary>
	public void ShowBluePrint()
	{
		PlayerPrefs.SetInt ("bluePrintCount",PlayerPrefs.GetInt ("bluePrintCount")+1);
		bluePrintTxt.text = PlayerPrefs.GetInt ("bluePrintCount").ToString();
		allPages [5].SetActive (true);
		
		iTween.ScaleFrom (bluePrintImage.gameObject, iTween.Hash ("x", 0, "y", 0, "time",0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		StartCoroutine ("DisableBluePrintObj");
	}

	/// <summary>
	/// Shows the popup for 2 seconds, shrinks it over 0.5s, then hides it once the shrink ends and
	/// gives the image back its size for the next pop-in.
	/// </summary>
	IEnumerator DisableBluePrintObj()
	{
		yield return new WaitForSeconds(2);
		iTween.ScaleTo (bluePrintImage.gameObject, iTween.Hash ("x", 0, "y", 0, "time",0.5f, "delay", 0, "easetype", iTween.EaseType.easeInBounce));
		yield return new WaitForSeconds(0.5f);
		allPages [5].SetActive (false);
		bluePrintImage.transform.localScale = Vector3.one;
	}
}
