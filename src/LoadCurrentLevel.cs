/*
 * Per-level button. It hides its lock image once UnlockedLevels reaches levelNum. When pressed on
 * an unlocked level, it saves SelectedLevel and opens vehicle selection; on a locked level it only
 * prints a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadCurrentLevel : MonoBehaviour {

	public Image lockImg;
	public int levelNum;

	void Start(){
		if (PlayerPrefs.GetInt("UnlockedLevels") >= levelNum) {
			lockImg.enabled = false;
		} else {
			lockImg.enabled = true;
		}
	}

	public void LoadLevel()
	{
		if(PlayerPrefs.GetInt("UnlockedLevels")>=levelNum)
		{
			print("can load this level");
			PlayerPrefs.SetInt("SelectedLevel",levelNum);
			MenuManager.instance.ShowMenu((int)Menu.CarSelection);
		}
		else
		{
			print("cannot load this level");
		}
	}
}
