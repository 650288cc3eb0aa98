// Stand-in for the RCC vehicle physics asset's car controller: holds the limits the game sets and reports speed from the Rigidbody (no physics simulation).
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float maxspeed = 240f;
	public float minEngineRPM = 1000f;
	public float maxEngineRPM = 7000f;
	public float engineTorque = 2000f;
	public float brakeTorque = 2000f;
	public bool canControl;

	// km/h
	public float speed {
		get { return GetComponent<Rigidbody> ().velocity.magnitude * 3.6f; }
	}
}
