// Stand-in for the play-services sign-in controller: sign-in is not available here, so it only says so.
using UnityEngine;

public class PlayServicesController : MonoBehaviour
{
	public static PlayServicesController instance;

	void Awake ()
	{
		instance = this;
	}

	public void SignIn ()
	{
		Debug.Log ("PlayServicesController: sign-in is not available here");
	}
}
