using UnityEngine;

public class MoreGamesBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Needs AdManager.instance to exist, or this call throws.
	/// </summary>
	public void moreGames () {
		AdManager.instance.ShowMoreGames ();
	}
}
