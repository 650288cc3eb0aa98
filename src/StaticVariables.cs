/*
 * Game-wide state: plain static fields for the current run, plus properties that read and write
 * PlayerPrefs on every access, so a value that is set survives scenes and sessions.
 */
using UnityEngine;

public enum eMODE
{
	Levels,
	FreeRoam
}

public enum eCONTROLS
{
	Steering,
	Button
}

/// <summary>
/// Game-wide state. The saved progress lives in PlayerPrefs under the keys the menu game uses, so
/// both menus share one save.
/// </summary>
public static class StaticVariables
{
	public static eGameState mGameState;
	public static eMODE mMode;
	public static bool isShowLevelsPage;
	public static bool IsShowCameraInStart;
	public static int comingFrom;
	public static int sv_icurrentCar;

	public static int iTotalLevels = 20;
	/// <summary>
	/// Both tables have 36 entries, one per vehicle, with index 0 free. Vehicle 5, for example,
	/// costs 6000 coins or 3 videos.
	/// </summary>
	public static int[] _BuyCost = new int[]{0,2000,3000,4000,5000,6000,7000,8000,9000,10000,11000,12000,13000,14000,15000,16000,17000,18000,19000,20000,21000,22000,23000,24000,25000,26000,27000,28000,29000,30000,31000,32000,33000,34000,35000,36000};
	public static int[] _VideoCount = new int[]{0,2,2,3,3,3,4,4,4,5,5,5,6,6,6,7,7,7,8,8,8,9,9,9,10,10,10,11,11,11,12,12,12,13,13,13};
	/// <summary>
	/// Holds one '1' per vehicle for all 36.
	/// </summary>
	public static string strUnlockedVehiclesRef = new string('1', 36);
	public static string specil75car = "Special75Car";

	public static int iTotalCoins
	{
		get { return PlayerPrefs.GetInt("TotalMoney"); }
		set { PlayerPrefs.SetInt("TotalMoney", value); }
	}

	public static int iUnlockLevels
	{
		// Unlocked and selected levels default to 1, while coins default to 0 and controls to
		// Steering.
		get { return PlayerPrefs.GetInt("UnlockedLevels", 1); }
		set { PlayerPrefs.SetInt("UnlockedLevels", value); }
	}

	public static int iCurrentLevel
	{
		get { return PlayerPrefs.GetInt("SelectedLevel", 1); }
		set { PlayerPrefs.SetInt("SelectedLevel", value); }
	}

	public static string strUnlockedVehicles
	{
		// The default is '1' followed by 35 '0's, so only vehicle 0 starts unlocked.
		get { return PlayerPrefs.GetString("UnlockedVehicles", "1" + new string('0', 35)); }
		set { PlayerPrefs.SetString("UnlockedVehicles", value); }
	}

	public static int iSoundStatus
	{
		get { return PlayerPrefs.GetInt("SoundStatus", 1); }
		set { PlayerPrefs.SetInt("SoundStatus", value); }
	}

	public static eCONTROLS mControlState
	{
		get { return (eCONTROLS)PlayerPrefs.GetInt("ControlState"); }
		set { PlayerPrefs.SetInt("ControlState", (int)value); }
	}

	public static string str_SceneToLoad
	{
		// This one is not kept in PlayerPrefs; it only forwards to Loading.LevelToLoad.
		get { return Loading.LevelToLoad; }
		set { Loading.LevelToLoad = value; }
	}
}
