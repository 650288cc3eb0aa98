/*
 * Button handler that asks the ad manager for a rewarded video worth 200 coins.
 */
using UnityEngine;

public class WatchVideoForCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void WatchVideoForCoinsBtn()
	{
		AdManager.instance.ShowRewardVideo (200,AdManager.RewardType.Coins);
	}
}
