/*
 * Animates one UI element in and out with iTween: OnEnable puts it in a hidden start state,
 * Call_Anim plays it from there to its shown state, and Reverse_Anim plays it back out. The hidden
 * state depends on m_EffectType: 1500 units off screen, zero height, zero alpha, or zero fill.
 * Optional flags add an Image alpha fade, a 45° spin, or switching a background Image on and off.
 * The ValueTo tweens send each step to MoveToObj, ChangeVal, TextFade or SpriteFade, and the fade
 * completion handlers set the final alpha exactly. Call_Anim needs Set_InitialPos to have run
 * first, because slides head for the mv_PosVec captured there.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenHandler : MonoBehaviour
{
	//public common propertyies
	public enum e_EffectType 
	{
		Slide, Scale, AlphaFade, ImageFill
	}

	[Header("EffectType :")]
	public e_EffectType m_EffectType;
	
	/// <summary>
	/// Adds an Image alpha fade on top of whichever effect is chosen, so the object needs an Image
	/// even when the main effect does not.
	/// </summary>
	public bool mb_WithAlphaFade;
	/// <summary>
	/// Hides the Image while out and shows it the moment Call_Anim starts, without waiting for
	/// mf_Delay.
	/// </summary>
	public bool mb_isBG;
	/// <summary>
	/// Only read in the Scale branch of Call_Anim.
	/// </summary>
	public bool mb_NeedRotation;
	public enum e_SlideFrom
	{
		None,Left,Right,Up,Down
	}
	

	[Header("Slide From :")]	
	public e_SlideFrom m_SlideFrom;

	[Header("Effect Details :")]
	public iTween.EaseType effectType;
	public iTween.LoopType loopType;
	/// <summary>
	/// Target alpha of every fade-in; the completion handlers set it exactly once the tween ends.
	/// </summary>
	public float mf_AlphaVal;
	public float mf_Time;
	public float mf_Delay;
	/// <summary>
	/// Delay used only by the AlphaFade branch of Reverse_Anim; the other reverse tweens start at
	/// once.
	/// </summary>
	public float mf_RevDelay;
	public float mf_XVal;	
	public float mf_YVal;
	public float mf_FillVal;
    public bool  mb_IsText;
		
    public RectTransform    m_rect;
	/// <summary>
	/// Designed anchored position; slide-ins always end here.
	/// </summary>
	public Vector2 mv_PosVec;
	/// <summary>
	/// Colour read before the alpha is zeroed, so the RGB survives; its alpha is also where the
	/// Image reverse fade heads.
	/// </summary>
	public Color    mc_Originalcolor = Color.white;
	private bool mb_PosTaken;

	// Use this for initialization
	void OnEnable ()
	{
		// Read again on every enable, replacing any value set in the inspector, since
		// Set_InitialPos and the slide tweens all work on it.
		m_rect = GetComponent<RectTransform> ();		
		Set_InitialPos();
	}

	void Start () 
	{
		
		
	}

	void Set_InitialPos()
	{
		// This are the Initial Setups if we dont setup initial position.
		if (m_EffectType == e_EffectType.Slide) 
		{
            // The designed position is captured on the first enable, before the element is pushed
            // off screen; Call_Anim slides back to it. A later enable finds the element where
            // Reverse_Anim left it, off screen, so it is not captured again.
            if (!mb_PosTaken)
                mv_PosVec = m_rect.anchoredPosition;
            mb_PosTaken = true;

			if (m_SlideFrom == e_SlideFrom.Left) 
			{
                // Only the axis of travel changes. For example, with Left and (200, 50) it becomes
                // (-1500, 50), and Call_Anim then slides it back to (200, 50).
                m_rect.anchoredPosition = new Vector2(-1500f, m_rect.anchoredPosition.y);
			}
			else if (m_SlideFrom == e_SlideFrom.Right) 
			{
                m_rect.anchoredPosition = new Vector2(1500f, m_rect.anchoredPosition.y);
			}
			else if (m_SlideFrom == e_SlideFrom.Up) 
			{
                m_rect.anchoredPosition = new Vector2(m_rect.anchoredPosition.x, 1500f);
			}
			else if (m_SlideFrom == e_SlideFrom.Down)
			{
                m_rect.anchoredPosition = new Vector2(m_rect.anchoredPosition.x, -1500f);
			}
		}
		else if(m_EffectType == e_EffectType.Scale)
            transform.localScale = new Vector3(1f, 0f, 0f);
		else if(m_EffectType == e_EffectType.AlphaFade)
        {
            if (mb_IsText)
            {
                // Takes the colour before zeroing the alpha, so the fade-in starts from alpha 0
                // with the original RGB.
                mc_Originalcolor = gameObject.GetComponent<Text>().color;
                GetComponent<Text>().color = new Color(mc_Originalcolor.r, mc_Originalcolor.g, mc_Originalcolor.b, 0f);
            }
            else
            {
                mc_Originalcolor = gameObject.GetComponent<Image>().color;

                GetComponent<Image>().color = new Color(mc_Originalcolor.r, mc_Originalcolor.g, mc_Originalcolor.b, 0f);
            }
        }
		else if (m_EffectType == e_EffectType.ImageFill)
			gameObject.GetComponent<Image>().fillAmount = 0f;

		// Runs after the effect branch, so with an AlphaFade Image effect the colour is read
		// again, already at alpha 0.
		if(mb_WithAlphaFade)
		{
			mc_Originalcolor = gameObject.GetComponent<Image>().color;
			GetComponent<Image>().color = new Color(mc_Originalcolor.r,mc_Originalcolor.g,mc_Originalcolor.b,0f);
		}
		if(mb_isBG)
		{
			GetComponent<Image>().enabled=false;
		}
	}

	public void Call_Anim()
	{
		if (m_EffectType == e_EffectType.Slide) 
		{
			// The four directions make the same call: from wherever the element sits now to
			// mv_PosVec, with MoveToObj writing each step. The side only matters when setting the
			// start offset.
			if (m_SlideFrom == e_SlideFrom.Left) {                
                 iTween.ValueTo(gameObject, iTween.Hash("from", m_rect.anchoredPosition, "to", mv_PosVec, "islocal", true, "looptype", loopType, "onupdate", "MoveToObj", "Time", mf_Time, "easeType", effectType, "delay", mf_Delay, "onupdatetarget", this.gameObject));                
			} else if (m_SlideFrom == e_SlideFrom.Right) {                
				iTween.ValueTo(gameObject, iTween.Hash ("from",m_rect.anchoredPosition,"to",mv_PosVec,"islocal",true,"looptype",loopType,"onupdate","MoveToObj","Time",mf_Time,"easeType",effectType,"delay",mf_Delay,"onupdatetarget",this.gameObject));
			} 
            else if (m_SlideFrom == e_SlideFrom.Up) {
                iTween.ValueTo(gameObject, iTween.Hash("from", m_rect.anchoredPosition, "to", mv_PosVec, "islocal", true, "looptype", loopType, "onupdate", "MoveToObj", "Time", mf_Time, "easeType", effectType, "delay", mf_Delay, "onupdatetarget", this.gameObject));
            }
			else if (m_SlideFrom == e_SlideFrom.Down)
            {
                iTween.ValueTo(gameObject, iTween.Hash("from", m_rect.anchoredPosition, "to", mv_PosVec, "islocal", true, "looptype", loopType, "onupdate", "MoveToObj", "Time", mf_Time, "easeType", effectType, "delay", mf_Delay, "onupdatetarget", this.gameObject));
            }
		} 
		else if(m_EffectType == e_EffectType.Scale)
		{
			// Only y is named, so iTween keeps the other scale components as they are.
			iTween.ScaleTo(gameObject, iTween.Hash("y",1f, "Time",mf_Time,"delay",mf_Delay, "looptype",loopType,"islocal",true,"easetype",effectType));
			 
			if(mb_NeedRotation)
				iTween.RotateFrom(gameObject,iTween.Hash("z",45f,"Time",mf_Time,"delay",mf_Delay,"looptype",loopType,"islocal",true,"easetype",effectType));				
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
        {
            if (mb_IsText)
            {
            // The fade runs 0.1 s shorter than mf_Time: 0.5 gives 0.4 s. It starts from the
            // label's current alpha, not from zero, so calling this twice does not snap back.
            iTween.ValueTo(gameObject, iTween.Hash("from", gameObject.GetComponent<Text>().color.a, "to", mf_AlphaVal, "Time", mf_Time-0.1f, "delay", mf_Delay, "easetype", effectType, "onupdate", "TextFade", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
            }
            else
            {
          iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Image>().color.a,"to",mf_AlphaVal,"Time",mf_Time-0.1f,"delay",mf_Delay,"easetype",effectType,"onupdate","SpriteFade","oncomplete","OnSpriteFadeComplete","oncompletetarget",this.gameObject));
            }
        }
		else if(m_EffectType == e_EffectType.ImageFill)
			iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",mf_FillVal,"looptype",loopType,"Time",mf_Time,"easeType",effectType,"delay",mf_Delay,"onupdate","ChangeVal"));

		// we can use this alpha even having diff animations
		if(mb_WithAlphaFade)
			 iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Image>().color.a,"to",mf_AlphaVal,"Time",mf_Time-0.1f,"delay",mf_Delay,"easetype",effectType,"onupdate","SpriteFade","oncomplete","OnSpriteFadeComplete","oncompletetarget",this.gameObject));
		if(mb_isBG)
		{
			GetComponent<Image>().enabled=true;
		}
	}

	/// <summary>
	/// Receives each Vector2 that the slide ValueTo tweens produce.
	/// </summary>
	void MoveToObj(Vector2 pos)
	{
		m_rect.anchoredPosition=pos;
	}
	
	/// <summary>
	/// Receives each float of the fill tween and writes it straight to fillAmount.
	/// </summary>
	void ChangeVal(float newVal)
	{
		gameObject.GetComponent<Image>().fillAmount = newVal;
	}
    /// <summary>
    /// Keeps the label's current RGB and replaces only its alpha.
    /// </summary>
    public void TextFade(float value)
    {
        gameObject.GetComponent<Text>().color = new Color(gameObject.GetComponent<Text>().color.r, gameObject.GetComponent<Text>().color.g, gameObject.GetComponent<Text>().color.b, value);
    }
    /// <summary>
    /// Sets the exact target alpha once the tween ends.
    /// </summary>
    public void OnTextFadeComplete()
    {
        gameObject.GetComponent<Text>().color = new Color(gameObject.GetComponent<Text>().color.r, gameObject.GetComponent<Text>().color.g, gameObject.GetComponent<Text>().color.b, mf_AlphaVal);
    }
    public void SpriteFade(float value)
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r,gameObject.GetComponent<Image>().color.g,gameObject.GetComponent<Image>().color.b,value);
	}
	
	public void OnSpriteFadeComplete()
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r,gameObject.GetComponent<Image>().color.g,gameObject.GetComponent<Image>().color.b,mf_AlphaVal);			
	}

	/// <summary>
	/// Sets the Image fully transparent once the reverse fade ends, whatever alpha the tween itself
	/// reached.
	/// </summary>
	public void OnSpriteFadeReverseComplete()
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r,gameObject.GetComponent<Image>().color.g,gameObject.GetComponent<Image>().color.b,0f);			
	}

    public void OnTextFadeReverseComplete()
    {
        gameObject.GetComponent<Text>().color = new Color(gameObject.GetComponent<Text>().color.r, gameObject.GetComponent<Text>().color.g, gameObject.GetComponent<Text>().color.b, 0f);
    }


	/// <summary>
	/// Plays the hide animation from the element's current state. Slides go back to ±1500 on their
	/// own axis with no delay, Scale collapses in a fixed 0.05 s linear tween, fades wait
	/// mf_RevDelay, and fill drains from mf_FillVal to 0.
	/// </summary>
	public void Reverse_Anim()
	{
		if (m_EffectType == e_EffectType.Slide) 
		{
			if (m_SlideFrom == e_SlideFrom.Left) {
				// Keeps the current y, so only x travels; Set_InitialPos on a later enable finds
				// the element already at -1500.
				iTween.ValueTo(gameObject, iTween.Hash("from", m_rect.anchoredPosition,"to", new Vector2(-1500f,m_rect.anchoredPosition.y),"islocal",true,"looptype",loopType,"onupdate","MoveToObj","Time",mf_Time,"easeType",effectType,"delay",0,"onupdatetarget",this.gameObject));
			} 
			else if (m_SlideFrom == e_SlideFrom.Right) {
				iTween.ValueTo(gameObject, iTween.Hash("from", m_rect.anchoredPosition,"to", new Vector2(1500f,m_rect.anchoredPosition.y),"islocal",true,"looptype",loopType,"onupdate","MoveToObj","Time",mf_Time,"easeType",effectType,"delay",0,"onupdatetarget",this.gameObject));									
			} 
			else if (m_SlideFrom == e_SlideFrom.Up) {
				iTween.ValueTo(gameObject, iTween.Hash("from",m_rect.anchoredPosition,"to", new Vector2(m_rect.anchoredPosition.x,1500f),"islocal",true,"looptype",loopType,"onupdate","MoveToObj","Time",mf_Time,"easeType",effectType,"delay",0,"onupdatetarget",this.gameObject));			
			}
			else if (m_SlideFrom == e_SlideFrom.Down)
			{
                iTween.ValueTo(gameObject, iTween.Hash("from",m_rect.anchoredPosition, "to", new Vector2(m_rect.anchoredPosition.x, -1500f),"islocal",true,"looptype",loopType,"onupdate","MoveToObj","Time",mf_Time,"easeType",effectType,"delay",0,"onupdatetarget", this.gameObject));
			}
		} else if(m_EffectType == e_EffectType.Scale)
		{			
			iTween.ScaleTo(gameObject, iTween.Hash("y",0, "Time",0.05f,"delay",0, "looptype",loopType,"islocal",true,"easetype",iTween.EaseType.linear));						
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
        {
            if (mb_IsText)
            {
                iTween.ValueTo(gameObject, iTween.Hash("from", gameObject.GetComponent<Text>().color.a, "to", 0, "Time", mf_Time, "delay", mf_RevDelay, "easetype", effectType, "onupdate", "TextFade", "oncomplete", "OnTextFadeReverseComplete", "oncompletetarget", this.gameObject));
            }
            else
            {
                // Tweens towards the captured original alpha; OnSpriteFadeReverseComplete then
                // sets alpha 0 when it finishes.
                iTween.ValueTo(gameObject, iTween.Hash("from", gameObject.GetComponent<Image>().color.a, "to", mc_Originalcolor.a, "Time", mf_Time, "delay", mf_RevDelay, "easetype", effectType, "onupdate", "SpriteFade", "oncomplete", "OnSpriteFadeReverseComplete", "oncompletetarget", this.gameObject));
            }
        }
		else if (m_EffectType == e_EffectType.ImageFill) 
			iTween.ValueTo(gameObject,iTween.Hash("from",mf_FillVal,"to",0,"looptype",loopType,"Time",mf_Time,"easeType",effectType,"delay",0,"onupdate","ChangeVal"));

		if(mb_WithAlphaFade)
			iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Image>().color.a,"to",mc_Originalcolor.a,"Time",mf_Time,"delay",0,"easetype",effectType,"onupdate","SpriteFade","oncomplete","OnSpriteFadeReverseComplete","oncompletetarget",this.gameObject));			
		
		if(mb_isBG)
		{
			// The background Image goes at once, while the other reverse tweens are still running.
			GetComponent<Image>().enabled=false;			
		}

	}
}
