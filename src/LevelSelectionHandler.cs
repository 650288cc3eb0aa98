using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The garage's level page: level i+1 is open when it is at most StaticVariables.iUnlockLevels.
/// </summary>
public class LevelSelectionHandler : MonoBehaviour
{
	public static LevelSelectionHandler _instance;
	public Button[] levelButtons;
	public GameObject[] lockIcons;

	void Awake ()
	{
		_instance = this;
	}

	public void Check_BtnVis ()
	{
		for(int i = 0; i < levelButtons.Length; i++)
		{
			bool open = i + 1 <= StaticVariables.iUnlockLevels;
			lockIcons[i].SetActive(!open);
			levelButtons[i].interactable = open;
		}
	}

	/// <summary>
	/// Starts the level the way UIHandler.LevelsPlay does; Check_BtnVis leaves a locked level's button unpressable.
	/// </summary>
	public void OnLevelClick (int level)
	{
		StaticVariables.iCurrentLevel = level;
		StaticVariables.mMode = eMODE.Levels;
		StaticVariables.str_SceneToLoad = "Levels";
		SceneManager.LoadScene("LoadingScene");
	}
}
