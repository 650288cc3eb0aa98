/*
 * Plays music and sounds from indexed AudioSources, gated by settings stored as PlayerPrefs
 * strings. Other scripts reach it through the static instance set in Start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	// Background and button sounds
	public AudioSource[] bgMusic;
	public AudioSource[] bgSounds;
	public  static SoundManager _instance;
	// Use this for initialization
	void Start () 
	{
		_instance  = this;
		if (Application.loadedLevelName == "InGame") {
			PlayMusic (0);
		}
	}

	public void PlayMusic(int indx)
	{
		// Music plays only when musicKey holds exactly "true"; any other stored value keeps it
		// silent.
		if (PlayerPrefs.GetString ("musicKey") == "true") {
			bgMusic [indx].Play ();
			print ("playing bg sound");
		}
	}
	public void PlaySound(int indx)
	{
		if (PlayerPrefs.GetString ("soundKey") == "true") {
			bgSounds [indx].Play ();

		}
	}
	public void StopMusic(int indx)
	{
		// Stopping ignores the music setting.
		bgMusic [indx].Stop ();
	}
}
