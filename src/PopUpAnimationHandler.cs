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
		TweenHandler[] tweens = GetComponentsInChildren<TweenHandler>();
		float wait = 0f;
		foreach(TweenHandler t in tweens)
		{
			t.Reverse_Anim();
			wait = Mathf.Max(wait, t.mf_RevDelay + t.mf_Time);
		}
		yield return new WaitForSeconds(wait);
		PlaceSlides(tweens);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Puts each slide back at the place it took, which TweenHandler takes again on the next enable.
	/// </summary>
	public static void PlaceSlides (TweenHandler[] tweens)
	{
		foreach(TweenHandler t in tweens)
			if(t.m_EffectType == TweenHandler.e_EffectType.Slide)
				t.m_rect.anchoredPosition = t.mv_PosVec;
	}
}
