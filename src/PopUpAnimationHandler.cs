using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a popup page's TweenHandlers in and out. The coroutines are started by the page's owner,
/// so they only touch this page through references.
/// </summary>
public class PopUpAnimationHandler : MonoBehaviour
{
	/// <summary>
	/// Hands input to _state once the longest in-tween has ended.
	/// </summary>
	public IEnumerator EntryAnimation (eGameState _state)
	{
		float wait = 0f;
		foreach(TweenHandler t in GetComponentsInChildren<TweenHandler>())
		{
			t.Call_Anim();
			wait = Mathf.Max(wait, t.mf_Delay + t.mf_Time);
		}
		yield return new WaitForSeconds(wait);
		StaticVariables.mGameState = _state;
	}

	public IEnumerator ExitAnimation ()
	{
		float wait = 0f;
		foreach(TweenHandler t in GetComponentsInChildren<TweenHandler>())
		{
			t.Reverse_Anim();
			wait = Mathf.Max(wait, t.mf_RevDelay + t.mf_Time);
		}
		yield return new WaitForSeconds(wait);
		gameObject.SetActive(false);
	}
}
