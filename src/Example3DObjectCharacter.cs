using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The carousel's level pictures: levels not yet unlocked are shown dimmed.
/// </summary>
public class Example3DObjectCharacter : MonoBehaviour
{
	public Image[] levels;

	void Start ()
	{
		SetOpacityBasedOnEnabledLevels();
	}

	public void SetOpacityBasedOnEnabledLevels ()
	{
		for(int i = 0; i < levels.Length; i++)
		{
			Color c = levels[i].color;
			levels[i].color = new Color(c.r, c.g, c.b, i + 1 > StaticVariables.iUnlockLevels ? 0.5f : 1f);
		}
	}
}
