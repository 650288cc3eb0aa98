// Stand-in for the iTween tween library: each tween is an iTween component on the tweened object, eased over scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBounce, easeOutBounce }
	public enum LoopType { none, pingPong }

	enum Kind { Value, Move, Scale, Rotate, Shake }

	Kind kind;
	Hashtable args;
	float time = 1f;
	float delay;
	float clock;
	/// <summary>
	/// The default here is linear, the first enum value, while the iTween library eases with
	/// easeOutExpo unless told otherwise; this stub's EaseType and LoopType also have far fewer
	/// values than the library's, with no plain loop.
	/// </summary>
	EaseType easeType;
	LoopType loopType;
	bool isLocal;
	bool started;
	bool endFixed;
	Vector3 start;
	Vector3 end;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		// An odd count of arguments silently drops the last one in this stub, while iTween's Hash
		// logs an error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void ValueTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Value);
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Move);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Scale);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Rotate);
	}

	public static void ShakeScale (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Shake);
	}

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Scale).From ();
	}

	public static void RotateFrom (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Rotate).From ();
	}

	static iTween Launch (GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = new Hashtable (args, StringComparer.OrdinalIgnoreCase);
		if (tween.args.Contains ("time"))
			tween.time = tween.Number ("time");
		if (tween.args.Contains ("delay"))
			tween.delay = tween.Number ("delay");
		if (tween.args.Contains ("easetype"))
			tween.easeType = (EaseType)tween.args ["easetype"];
		if (tween.args.Contains ("looptype"))
			tween.loopType = (LoopType)tween.args ["looptype"];
		if (tween.args.Contains ("islocal"))
			tween.isLocal = (bool)tween.args ["islocal"];
		return tween;
	}

	// The given values are put in place at once and the tween heads back to where the object was.
	void From ()
	{
		end = Read ();
		endFixed = true;
		Write (Given (end));
	}

	float Number (string key)
	{
		return Convert.ToSingle (args [key]);
	}

	Vector3 Given (Vector3 v)
	{
		if (kind == Kind.Scale && args.Contains ("scale"))
			v = (Vector3)args ["scale"];
		if (args.Contains ("x"))
			v.x = Number ("x");
		if (args.Contains ("y"))
			v.y = Number ("y");
		if (args.Contains ("z"))
			v.z = Number ("z");
		return v;
	}

	Vector3 Read ()
	{
		if (kind == Kind.Move)
			return isLocal ? transform.localPosition : transform.position;
		if (kind == Kind.Rotate)
			return isLocal ? transform.localEulerAngles : transform.eulerAngles;
		return transform.localScale;
	}

	void Write (Vector3 v)
	{
		if (kind == Kind.Move && isLocal)
			transform.localPosition = v;
		else if (kind == Kind.Move)
			transform.position = v;
		else if (kind == Kind.Rotate && isLocal)
			transform.localEulerAngles = v;
		else if (kind == Kind.Rotate)
			transform.eulerAngles = v;
		else
			transform.localScale = v;
	}

	void Begin ()
	{
		if (kind == Kind.Value)
			return;
		start = Read ();
		if (kind == Kind.Shake)
			end = Given (Vector3.zero);
		else if (!endFixed)
			end = Given (start);
		if (kind == Kind.Rotate)
			end = start + new Vector3 (Turn (start.x, end.x), Turn (start.y, end.y), Turn (start.z, end.z));
	}

	// The shorter way round from one angle to another, in degrees.
	static float Turn (float from, float to)
	{
		float d = (to - from) % 360f;
		if (d > 180f)
			d -= 360f;
		if (d < -180f)
			d += 360f;
		return d;
	}

	void Update ()
	{
		clock += Time.deltaTime;
		if (clock < delay)
			return;
		if (!started) {
			started = true;
			Begin ();
		}
		float t = clock - delay;
		bool done = loopType == LoopType.none && t >= time;
		float p = 1f;
		if (!done && time > 0f) {
			p = t / time;
			int cycle = Mathf.FloorToInt (p);
			p -= cycle;
			if (loopType == LoopType.pingPong && cycle % 2 == 1)
				p = 1f - p;
		}
		Apply (done ? 1f : Ease (easeType, p), done);
		if (done) {
			if (args.Contains ("oncomplete"))
				Target ("oncompletetarget").SendMessage ((string)args ["oncomplete"]);
			Destroy (this);
		}
	}

	void Apply (float e, bool done)
	{
		if (kind == Kind.Value) {
			if (args.Contains ("onupdate"))
				Target ("onupdatetarget").SendMessage ((string)args ["onupdate"], Value (e));
		} else if (kind == Kind.Shake) {
			float left = done ? 0f : 1f - e;
			Write (start + new Vector3 (UnityEngine.Random.Range (-end.x, end.x), UnityEngine.Random.Range (-end.y, end.y), UnityEngine.Random.Range (-end.z, end.z)) * left);
		} else
			Write (Lerp (start, end, e));
	}

	object Value (float e)
	{
		object from = args ["from"], to = args ["to"];
		if (from is Vector2)
			return (Vector2)Lerp ((Vector2)from, (Vector2)to, e);
		if (from is int && to is int)
			return Mathf.RoundToInt (Lerp ((int)from, (int)to, e));
		return Lerp (Convert.ToSingle (from), Convert.ToSingle (to), e);
	}

	GameObject Target (string key)
	{
		return args.Contains (key) ? (GameObject)args [key] : gameObject;
	}

	// e == 1 lands exactly on b.
	static float Lerp (float a, float b, float e)
	{
		return e == 1f ? b : a + (b - a) * e;
	}

	static Vector3 Lerp (Vector3 a, Vector3 b, float e)
	{
		return new Vector3 (Lerp (a.x, b.x, e), Lerp (a.y, b.y, e), Lerp (a.z, b.z, e));
	}

	static float Ease (EaseType type, float p)
	{
		switch (type) {
		case EaseType.easeInBounce:
			return 1f - OutBounce (1f - p);
		case EaseType.easeOutBounce:
			return OutBounce (p);
		default:
			return p;
		}
	}

	static float OutBounce (float p)
	{
		if (p < 1f / 2.75f)
			return 7.5625f * p * p;
		if (p < 2f / 2.75f) {
			p -= 1.5f / 2.75f;
			return 7.5625f * p * p + 0.75f;
		}
		if (p < 2.5f / 2.75f) {
			p -= 2.25f / 2.75f;
			return 7.5625f * p * p + 0.9375f;
		}
		p -= 2.625f / 2.75f;
		return 7.5625f * p * p + 0.984375f;
	}
}
