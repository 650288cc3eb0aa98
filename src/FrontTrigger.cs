using UnityEngine;

public class FrontTrigger : MonoBehaviour {
	// Set on the back zone: it holds Parking.isBack as the front zone holds isFront.
	public bool isBack;

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Sets isFront (isBack on the back zone) on the Parking in the parent; only colliders tagged "FrontTrigger" count.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "FrontTrigger")
		{
			if(isBack)
				GetComponentInParent<Parking>().isBack = true;
			else
				GetComponentInParent<Parking>().isFront = true;
			print ("+++ "+col.gameObject.name);
		}
	}
	/// <summary>
	/// Clears isFront (isBack) when that collider leaves, so Parking stops timing.
	/// </summary>
	void OnTriggerExit(Collider colE)
	{
		if(colE.gameObject.tag == "FrontTrigger")
		{
			if(isBack)
				GetComponentInParent<Parking>().isBack = false;
			else
				GetComponentInParent<Parking>().isFront = false;
		}
	}
}
