using UnityEngine;

public class StoreManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Only logs; the product index is not used.
	/// </summary>
	public void purchaseProduct(int i)
	{
		print ("purchase");
	}
}
