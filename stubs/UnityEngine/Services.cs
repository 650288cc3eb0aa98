// Stand-in for the Unity engine: time, input, logging, saved preferences, scene loading, and the
// plain holders (audio, physics bodies, particles, lights, materials) that have no engine behind them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>Scaled game time since the world started.</summary>
		public static float time { get; internal set; }
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	/// <summary>The keys the game reads.</summary>
	public enum KeyCode { P }

	public static class Input
	{
		static bool held, downNow, upNow;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown (KeyCode key) { return Host.keysDown.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && downNow; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && upNow; }

		/// <summary>The host's part: a key held down for the next frame.</summary>
		public static void PressKey (KeyCode key) { Host.keysDown.Add (key); }

		/// <summary>The host's part: the mouse moves to position; down or up changes the left button for the next frame.</summary>
		public static void SetMouse (Vector3 position, bool down)
		{
			mousePosition = position;
			if (down && !held) downNow = true;
			if (!down && held) upNow = true;
			held = down;
		}

		internal static void EndFrame () { downNow = upNow = false; }
		internal static void Reset () { held = downNow = upNow = false; mousePosition = Vector3.zero; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine (message); }
	}

	/// <summary>Saved to a plain file (one "key, type, value" line each), written on every change.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;

		internal static void Open (string path)
		{
			file = path;
			values.Clear ();
			if (file == null || !File.Exists (file))
				return;
			foreach (string line in File.ReadAllLines (file))
			{
				string[] p = line.Split ('\t');
				if (p.Length == 3)
					values[p[0]] = p[1] == "int" ? int.Parse (p[2]) : (object)p[2];
			}
		}

		static void Set (string key, object value)
		{
			values[key] = value;
			Save ();
		}

		static T Get<T> (string key, T defaultValue) { return values.TryGetValue (key, out object v) && v is T t ? t : defaultValue; }

		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value); }
		public static bool HasKey (string key) { return values.ContainsKey (key); }

		static void Save ()
		{
			if (file == null)
				return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add (kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + Convert.ToString (kv.Value, System.Globalization.CultureInfo.InvariantCulture));
			File.WriteAllLines (file, lines);
		}

		/// <summary>Every saved key and value, for the player's prefs command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All () { return values; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Host.sceneIndex; } }
		public static string loadedLevelName { get { return Host.SceneName (Host.sceneIndex); } }

		/// <summary>The load happens at the end of the current frame.</summary>
		public static void LoadLevel (string name) { Host.RequestLoad (name); }
		public static void LoadLevel (int index) { Host.RequestLoad (Host.SceneName (index)); }
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL: " + url); }
	}

	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor;
	}

	public class Material : Object { }
	public class Texture : Object { }
	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener { public static float volume = 1f; }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		float mass = 1f;
		public Vector3 velocity;

		/// <summary>A force applied for one 0.02 s physics step changes the velocity by force * step / mass.</summary>
		public void AddForceAtPosition (Vector3 force, Vector3 position)
		{
			if (!isKinematic)
				velocity += force * 0.02f / mass;
		}
	}

	public class Collider : Component { }

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public ContactPoint[] contacts { get; private set; }

		public Collision (GameObject other, Vector3 point)
		{
			gameObject = other;
			contacts = new ContactPoint[] { new ContactPoint { point = point } };
		}
	}

	public class Animator : Behaviour { public void SetTrigger (string name) { } }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Light : Behaviour { public Color color = Color.white; }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		public static void LoadScene (string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Application.LoadLevel (sceneName); }
	}
}
