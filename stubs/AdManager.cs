// Stand-in for the ad network's manager: no ads or services here; it logs the requests and reports every reward video watched.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	public enum PageType { Menu, LvlSelection, LC, LF }
	public enum RewardType { Coins }

	void Awake ()
	{
		instance = this;
	}

	public void RunActions (PageType page, int level, int score = 0)
	{
		Debug.Log ("AdManager: page " + page + " asked for its ad (level " + level + ", score " + score + ")");
	}

	public void ShowMoreGames ()
	{
		Debug.Log ("AdManager: the more-games service is not here");
	}

	public void ShowAchievements ()
	{
		Debug.Log ("AdManager: the achievements service is not here");
	}

	public void ShowLeaderBoards ()
	{
		Debug.Log ("AdManager: the leaderboard service is not here");
	}

	public void ShowRewardVideoWithCallback (Action<bool> callback)
	{
		Debug.Log ("AdManager: no reward video here; reported as watched");
		callback (true);
	}

	public void ShowRewardVideo (int amount, RewardType type)
	{
		ShowRewardVideoWithCallback (delegate (bool watched) {
			if (watched)
				StaticVariables.iTotalCoins += amount;
		});
	}
}
