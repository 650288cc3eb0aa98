using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a garage page with its TweenHandlers played in, and hides it after playing them out.
/// </summary>
public class PageAnimHandler : MonoBehaviour
{
	public void Call_TweenIn ()
	{
		gameObject.SetActive(true);
		// Cancels a hide still pending from a Call_TweenOut.
		StopAllCoroutines();
		foreach(TweenHandler t in GetComponentsInChildren<TweenHandler>())
			t.Call_Anim();
	}

	public void Call_TweenOut ()
	{
		if(!gameObject.activeInHierarchy)
			return;
		float wait = 0f;
		foreach(TweenHandler t in GetComponentsInChildren<TweenHandler>())
		{
			t.Reverse_Anim();
			wait = Mathf.Max(wait, t.mf_RevDelay + t.mf_Time);
		}
		StartCoroutine(HidePage(wait));
	}

	IEnumerator HidePage (float delay)
	{
		yield return new WaitForSeconds(delay);
		gameObject.SetActive(false);
	}
}
