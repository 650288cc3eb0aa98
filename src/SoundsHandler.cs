/*
 * The enums index SoundsHandler's source arrays: eBGSoundSource picks the music and
 * eEffectSoundSource the effect. FMenuScene.Sounds sizes its arrays 2 and 4 to match.
 */
using UnityEngine;

public enum eBGSoundSource
{
	Menu,
	GamePlay
}

public enum eEffectSoundSource
{
	Button,
	LevelComplete,
	LevelFail,
	ArrowHit
}

/// <summary>
/// Music and effects of the stunt game; kept across scenes. Nothing plays while
/// StaticVariables.iSoundStatus is 0.
/// </summary>
public class SoundsHandler : MonoBehaviour
{
	public static SoundsHandler Instance;
	public AudioSource[] bgSounds;
	public AudioSource[] effectSounds;

	private eBGSoundSource mCurrentBG;

	void Awake ()
	{
		// A second handler, such as one from a later scene load, destroys itself so that the kept
		// one stays the Instance.
		if(Instance && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void OnChangeBGSound (eBGSoundSource _source)
	{
		mCurrentBG = _source;
		for(int i = 0; i < bgSounds.Length; i++)
		{
			// Every other track stops, and the chosen one stops too while sound is off. The chosen
			// track starts only if it is not already playing, so repeated calls do not restart it.
			if(i != (int)_source || StaticVariables.iSoundStatus != 1)
				bgSounds[i].Stop();
			else if(!bgSounds[i].isPlaying)
				bgSounds[i].Play();
		}
	}

	public void OnPlayEffect (eEffectSoundSource _source)
	{
		if(StaticVariables.iSoundStatus == 1)
			effectSounds[(int)_source].Play();
	}

	public void ChangeSoundState ()
	{
		StaticVariables.iSoundStatus = StaticVariables.iSoundStatus == 1 ? 0 : 1;
		AudioListener.volume = StaticVariables.iSoundStatus;
		OnChangeBGSound(mCurrentBG);
	}
}
