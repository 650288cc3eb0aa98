using UnityEngine;

public class DestroyObject : MonoBehaviour 
{
	public float time;
	// Use this for initialization
	void Start () 
	{
		// Destroys this object `time` seconds after it starts; zero destroys it at frame end.
		Destroy (this.gameObject, time);
	
	}
}
