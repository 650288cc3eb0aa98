/*
 * Creates UnlockedLevels as 1 if it is missing. When it is above 1, the level list scrolls to
 * UnlockedLevels/15; for example, 3 unlocked gives 0.2.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public GameObject[] Levels; 
    int unlockedLevels;
    public Sprite Lock;
    public ScrollRect scrollRect;

    void Awake()
    {
        if (!PlayerPrefs.HasKey("UnlockedLevels"))
        {
            PlayerPrefs.SetInt("UnlockedLevels", 1);
        }
        if (PlayerPrefs.GetInt("UnlockedLevels") > 1)
        {
            scrollRect.horizontalNormalizedPosition = (float)(PlayerPrefs.GetInt("UnlockedLevels")) / 15;
        }
 
    }
}
