// Stand-in for the Unity engine: objects, components and the messages the engine sends them.
// No renderer, physics or editor behind it; Host (Host.cs) steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static implicit operator bool (Object o) { return Alive (o); }

		/// <summary>As in the engine, a destroyed object compares equal to null.</summary>
		public static bool operator == (Object a, Object b)
		{
			if (!Alive (a) || !Alive (b))
				return !Alive (a) && !Alive (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object other ? this == other : false; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static void Destroy (Object obj, float t = 0f)
		{
			if (Alive (obj))
				Host.ScheduleDestroy (obj, t);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject src = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = new GameObject (src.name + "(Clone)");
			copy.tag = src.tag;
			// Unlike Unity, which copies the whole hierarchy, deep-copies serialized fields and
			// keeps the original's active state, this stub copies only the object's own components
			// as shallow MemberwiseClone copies, leaves out children, and always starts the clone
			// active.
			foreach (Component c in src.components)
				if (!(c is Transform))
					copy.Attach ((Component)c.MemberwiseClone ());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy as T : copy.GetComponent (original.GetType ()) as T;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Host.Objects ())
				if (go.activeInHierarchy && go.GetComponent<T> () is T found)
					return found;
			return null;
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool selfActive = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			Host.Register (this);
			Attach (new RectTransform ());
		}

		public bool activeSelf { get { return selfActive; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == selfActive)
				return;
			List<GameObject> tree = new List<GameObject> ();
			transform.Collect (tree);
			List<bool> before = tree.ConvertAll (g => g.activeInHierarchy);
			selfActive = value;
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != before[i])
					tree[i].ActivationChanged (!before[i]);
		}

		void ActivationChanged (bool nowActive)
		{
			foreach (Component c in components.ToArray ())
			{
				if (!(c is Behaviour b) || c.destroyed)
					continue;
				if (nowActive)
					b.Wake ();
				else
				{
					if (b.enabled && b.awoken)
						Host.Send (b, "OnDisable");
					if (b is MonoBehaviour mb)
						Host.StopCoroutines (mb);
				}
			}
		}

		internal T Attach<T> (T c) where T : Component
		{
			c.gameObject = this;
			c.destroyed = false;
			c.Reset ();
			if (c is Transform t)
				transform = t;
			components.Add (c);
			Host.Created (c);
			if (c is Behaviour b && !Host.building && activeInHierarchy)
				b.Wake ();
			return c;
		}

		public T AddComponent<T> () where T : Component, new () { return Attach (new T ()); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (!c.destroyed && c is T t)
					found.Add (t);
			return found.ToArray ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			List<GameObject> tree = new List<GameObject> ();
			transform.Collect (tree);
			List<T> found = new List<T> ();
			foreach (GameObject g in tree)
				if (includeInactive || g.activeInHierarchy)
					found.AddRange (g.GetComponents<T> ());
			return found.ToArray ();
		}

		/// <summary>Calls the named method, public or not, on every component of this object that has it.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				if (!c.destroyed)
					Host.Send (c, methodName, value);
		}

		public static GameObject Find (string name)
		{
			// Unity also accepts a path such as a parent and child name joined by a slash; this
			// stub only matches an object's whole name.
			foreach (GameObject go in Host.Objects ())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Host.Objects ())
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal int order;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal virtual void Reset () { }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return gameObject.GetComponentsInChildren<T> (includeInactive); }

		public T GetComponentInParent<T> ()
		{
			// This stub also searches inactive objects, while Unity's GetComponentInParent skips
			// inactive objects by default.
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T> () is T found)
					return found;
			return default (T);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		internal override void Reset () { awoken = false; started = false; }

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
					Host.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>Awake once, when its object is first active; OnEnable each time it becomes active while enabled.</summary>
		internal void Wake ()
		{
			if (!awoken)
			{
				awoken = true;
				Host.Send (this, "Awake");
			}
			if (isEnabled && !destroyed && gameObject.activeInHierarchy)
				Host.Send (this, "OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Host.AddInvoke (this, methodName, time); }

		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartCoroutine (this, routine); }

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Host.Send (this, methodName));
		}

		public void StopAllCoroutines () { Host.StopCoroutines (this); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waiting;
		internal float resumeAt;
		internal bool done;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
