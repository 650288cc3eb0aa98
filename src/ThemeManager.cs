/*
 * Dresses the scene for the level. On Start, levels 3, 5, 7 and 10 turn on rain. SelectTheme,
 * given 1, swaps in the first skybox, sets a warm ambient colour on all three gradient slots, and
 * tints the directional light if one is assigned.
 */
using UnityEngine;

public class ThemeManager : MonoBehaviour {
	// Manage theme change with level
	public Material[] skyBoxes;
	public GameObject rain;
	public Light directionLight;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("SelectedLevel")== 3 || PlayerPrefs.GetInt("SelectedLevel")== 5 || PlayerPrefs.GetInt("SelectedLevel")== 7 || PlayerPrefs.GetInt("SelectedLevel")== 10)
		{
			rain.SetActive(true);
		}
	}

	void SelectTheme(int themeNum)
	{
		// Any other theme number leaves the scene unchanged.
		if(themeNum==1)
		{
			print ("theme 2");
			RenderSettings.skybox = skyBoxes[0];
			RenderSettings.ambientSkyColor = new Color (0.5f,0.4f,0.3f);
			RenderSettings.ambientEquatorColor = new Color (0.5f,0.4f,0.3f);
			RenderSettings.ambientGroundColor = new Color (0.5f,0.4f,0.3f);
			if(directionLight)
			{
				directionLight.color = new Color(0.500f,0.301f,0.300f,1);			
			}
		}
	}
}
