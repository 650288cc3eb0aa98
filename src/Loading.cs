using UnityEngine;

/// <summary>
/// The loading scenes' script: loads the scene named in LevelToLoad.
/// </summary>
public class Loading : MonoBehaviour
{
	public static string LevelToLoad;

	void Start ()
	{
		Application.LoadLevel(LevelToLoad);
	}
}
