/*
 * Collectable box. A box whose parent is named CollectableObjectLuckyBox also adds a blueprint
 * when collected. Each collection hides the box, turns on its particles, plays sound 1 and removes
 * the object one second later.
 */
using UnityEngine;

public class SurpriseBox : MonoBehaviour {
	
	// USE FOR SIMPLE BOX OR LUCKY BOX
	bool isLuckyBox;
	
	public GameObject objectParticle;
	public GameObject box;
	// Use this for initialization
	void Start () {
		
		// Lucky status is decided once, from the parent's name, so the box must have a parent.
		if(transform.parent.gameObject.name == "CollectableObjectLuckyBox")
		{
			isLuckyBox = true;
		}
		print ("is lucky "+isLuckyBox);
	}
	
	public void CollectBox()
	{
		if (isLuckyBox) {
			InGameUiManager._instance.ShowBluePrint ();
			
		} 
		if(box)
		{
			box.SetActive (false);
		}
		if(objectParticle)
		{
			objectParticle.SetActive (true);
		}
		SoundManager._instance.PlaySound (1);
		Destroy (this.gameObject, 1);
		
	}
}
