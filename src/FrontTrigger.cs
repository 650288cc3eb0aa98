using UnityEngine;

public class FrontTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Sets isFront on the Parking in the parent; only colliders tagged "FrontTrigger" count.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "FrontTrigger")
		{
			GetComponentInParent<Parking>().isFront = true;
			print ("+++ "+col.gameObject.name);
		}
	}
	/// <summary>
	/// Clears isFront when that collider leaves, so Parking stops timing.
	/// </summary>
	void OnTriggerExit(Collider colE)
	{
		if(colE.gameObject.tag == "FrontTrigger")
		{
			GetComponentInParent<Parking>().isFront = false;
		}
	}
}
