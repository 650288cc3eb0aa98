/*
 * Declares the game states that scripts share, and a per-level component that registers itself as
 * the shared instance and carries the level's checkpoints, score and timing fields.
 */
using UnityEngine;
public enum eGameState
{
	MainMenu=0,
	Loading,
	GamePlay,
	Pause,
	GamerOver,
	LevelComplete,
	Drifting,
	LevelStart,
	None,
	Menu,
	VehicleSelection,
	Shop,
	FreeCash,
	Store,
	Settings,
	Rate,
	Share,
	ModeSelection,
	LevelSelection,
	LevelWin,
	LevelFailed
}
public class LevelManager : MonoBehaviour {

	/// <summary>
	/// This field is static, so it persists across scene loads. GameManager resets it to 0 when a
	/// level completes or fails.
	/// </summary>
	public static int currentCheckPoint;
	public static LevelManager _instance;
 	public GameObject[] checkPoints;
	
	public int levelScore;
	public float levelMinutes;
	public float levelSeconds;

	// Use this for initialization
	void Start () 
	{
		_instance = this;
		InstantiateCar();
	}
	public void InstantiateCar()
	{

	}
}
