// Stand-in for the Unity engine's player loop: the host's part that the player program and the
// tests drive. It keeps the objects, steps 0.02 s frames (Start, Update, Invoke, coroutines,
// LateUpdate, destroys, scene loads) and holds the build's scene list that src/Scenes fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Pending { public MonoBehaviour owner; public string method; public float at; }

		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Behaviour> behaviours = new List<Behaviour> ();
		static readonly List<Pending> invokes = new List<Pending> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static int created;
		static string pendingScene;
		internal static bool building;
		internal static int sceneIndex = -1;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		/// <summary>Exceptions thrown by the scripts: logged as the engine logs them, not rethrown.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception> ();

		public static void AddScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }

		internal static int SceneIndex (string name) { return scenes.FindIndex (s => s.Key == name); }
		internal static string SceneName (int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : null; }

		internal static void Register (GameObject go) { objects.Add (go); }

		internal static void Created (Component c)
		{
			c.order = created++;
			if (c is Behaviour b)
				behaviours.Add (b);
		}

		public static GameObject[] Objects () { return objects.FindAll (g => !g.destroyed).ToArray (); }

		/// <summary>A fresh world: no objects, time at 0 and scale 1, PlayerPrefs read from prefsFile.</summary>
		public static void Reset (string prefsFile)
		{
			foreach (GameObject go in objects.ToArray ())
				Kill (go);
			objects.Clear (); behaviours.Clear (); invokes.Clear (); coroutines.Clear (); destroys.Clear ();
			Exceptions.Clear (); keysDown.Clear ();
			pendingScene = null; sceneIndex = -1;
			Time.time = 0; Time.timeScale = 1; AudioListener.volume = 1;
			Input.Reset ();
			PlayerPrefs.Open (prefsFile);
		}

		internal static void RequestLoad (string name)
		{
			if (SceneIndex (name) < 0)
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it is not in the build's scene list");
			else
				pendingScene = name;
		}

		/// <summary>Loads a scene now: destroys every object not kept, builds the scene, then Awake and OnEnable in creation order.</summary>
		public static void Load (string name)
		{
			int index = SceneIndex (name);
			if (index < 0)
				throw new ArgumentException ("no scene named " + name);
			pendingScene = null;
			foreach (GameObject go in objects.ToArray ())
				if (!go.kept && go.transform.parent == null)
					Kill (go);
			objects.RemoveAll (g => g.destroyed);
			behaviours.RemoveAll (b => b.destroyed);
			Console.WriteLine ("[scene] " + name);
			sceneIndex = index;
			int first = created;
			building = true;
			try { scenes[index].Value (); }
			finally { building = false; }
			foreach (Behaviour b in behaviours.ToArray ())
				if (b.order >= first && !b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
					b.Wake ();
		}

		/// <summary>One frame of 0.02 s game time.</summary>
		public static void Frame ()
		{
			// Game time here grows by the same step every frame, 0.02 s per the summary, whereas
			// Unity's frame time follows the real frame rate.
			Time.time += Time.deltaTime;
			for (int i = 0; i < behaviours.Count; i++)
			{
				Behaviour b = behaviours[i];
				if (!b.started && Runs (b))
				{
					b.started = true;
					if (Send (b, "Start") is IEnumerator routine)
						StartCoroutine ((MonoBehaviour)b, routine);
				}
			}
			foreach (Behaviour b in behaviours.ToArray ())
				if (b.started && Runs (b))
					Send (b, "Update");
			foreach (Pending p in invokes.ToArray ())
				if (p.at <= Time.time && invokes.Remove (p) && !p.owner.destroyed)
					Send (p.owner, p.method);
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.done && Ready (c))
					Step (c);
			coroutines.RemoveAll (c => c.done);
			foreach (Behaviour b in behaviours.ToArray ())
				if (b.started && Runs (b))
					Send (b, "LateUpdate");
			foreach (KeyValuePair<Object, float> d in destroys.ToArray ())
				if (d.Value <= Time.time && destroys.Remove (d))
					Kill (d.Key);
			objects.RemoveAll (g => g.destroyed);
			behaviours.RemoveAll (b => b.destroyed);
			keysDown.Clear ();
			Input.EndFrame ();
			if (pendingScene != null)
				Load (pendingScene);
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt (seconds / 0.02f); i++)
				Frame ();
		}

		static bool Runs (Behaviour b) { return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

		/// <summary>Calls a method by name, public or not, if the component has it; a thrown exception is logged.</summary>
		internal static object Send (Component c, string method, object arg = null)
		{
			Type type = c.GetType ();
			string key = type.FullName + ":" + method;
			if (!methods.TryGetValue (key, out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == method && candidate.GetParameters ().Length <= 1)
						{
							m = candidate;
							break;
						}
				methods[key] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report (e.InnerException);
				return null;
			}
		}

		/// <summary>Logs a script's exception as the engine does; play goes on.</summary>
		public static void Report (Exception e)
		{
			Exceptions.Add (e);
			string at = e.StackTrace == null ? "" : e.StackTrace.Split ('\n')[0].Trim ();
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + " " + at);
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float time)
		{
			invokes.Add (new Pending { owner = owner, method = method, at = Time.time + time });
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			Step (c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner)
					c.done = true;
		}

		static bool Ready (Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
			{
				c.done = true;
				return false;
			}
			if (c.waiting is Coroutine inner)
				return inner.done;
			return c.waiting == null || Time.time >= c.resumeAt;
		}

		static void Step (Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext (); }
			catch (Exception e) { Report (e); more = false; }
			if (!more)
			{
				c.done = true;
				return;
			}
			object y = c.routine.Current;
			c.waiting = y;
			if (y is WaitForSeconds w)
				c.resumeAt = Time.time + w.seconds;
			else if (y is IEnumerator nested)
				c.waiting = StartCoroutine (c.owner, nested);
			else if (!(y is Coroutine))
				c.waiting = null;
		}

		internal static void ScheduleDestroy (Object obj, float t)
		{
			destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		static void Kill (Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = new List<GameObject> ();
				go.transform.Collect (tree);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToArray ())
						Kill (c);
					g.destroyed = true;
				}
				if (go.transform.parent != null)
					go.transform.SetParent (null);
			}
			else if (obj is Component c)
			{
				// Destroying a behaviour here sends only OnDisable and never OnDestroy. Unity also
				// calls OnDestroy on a behaviour whose Awake has run.
				if (c is Behaviour b && b.awoken && b.enabled && b.gameObject.activeInHierarchy)
					Send (b, "OnDisable");
				c.destroyed = true;
				if (!(c is Transform))
					c.gameObject.components.Remove (c);
			}
			else
				obj.destroyed = true;
		}
	}
}
