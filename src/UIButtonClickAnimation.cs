/*
 * Gives a UI element a quick bouncy horizontal scale shake, strength mf_EffectVal, whenever a
 * pointer presses down on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButtonClickAnimation :MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public float mf_EffectVal;
	// Use this for initialization
	void Start () 
	{
		
	}

	public void OnPointerUp(PointerEventData eventData)
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		iTween.ShakeScale(gameObject,iTween.Hash("x",mf_EffectVal,"time",0.1,"easetype",iTween.EaseType.easeOutBounce));
	}
}
