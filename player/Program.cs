// The start: the stand-in for the engine's player. Loads a scene, then takes typed commands in
// place of taps and physics (README lists them).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class GamePlayer
{
	/// <summary>
	/// Takes the scene from the arguments joined by spaces, or "MenuPage" if there are none. Takes
	/// the prefs file from PLAYERPREFS, or playerprefs.txt if that is unset. Then it runs one
	/// command per input line until input ends.
	/// </summary>
	public static void Main (string[] args)
	{
		Start (args.Length > 0 ? string.Join (" ", args) : "MenuPage", Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Command (line);
	}

	/// <summary>A fresh world with PlayerPrefs from prefsFile, the scene loaded and its first frame run.</summary>
	public static void Start (string scene, string prefsFile)
	{
		// Register returns at once after its first call, so Start can be called again in the same
		// process without adding the scenes twice.
		SceneKit.Register ();
		Host.Reset (prefsFile);
		Host.Load (scene);
		Host.Frame ();
	}

	public static void Command (string line)
	{
		line = line.Trim ();
		if (line.Length == 0 || line.StartsWith ("#"))
			return;
		// Echoing each command with "> " lets the output read as each command followed by what it
		// caused.
		Console.WriteLine ("> " + line);
		// For "enter FrontZone1 Car1Trigger", words[0] is "enter" and two holds "FrontZone1" and
		// "Car1Trigger". With a single word after the verb, two has one entry, so call gets a null
		// arg and the touch commands get an empty other name.
		string[] words = line.Split (' ', 2);
		string rest = words.Length > 1 ? words[1].Trim () : "";
		string[] two = rest.Split (' ', 2);
		switch (words[0])
		{
		case "wait":
			// Invariant culture makes "0.5" parse the same way under any locale.
			Host.Run (float.Parse (rest, System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "call":
			Call (two[0], two.Length > 1 ? two[1] : null);
			Host.Frame ();
			break;
		case "enter":
		case "exit":
		case "hit":
			Touch (words[0], two[0], two.Length > 1 ? two[1] : "");
			Host.Frame ();
			break;
		case "press":
			Press (rest);
			Host.Frame ();
			break;
		case "key":
			// The key name is matched ignoring case, so "key p" gives KeyCode.P.
			Input.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), rest, true));
			Host.Frame ();
			break;
		case "drag":
			// Drag runs its own frames, so no extra Frame follows here. Show and prefs only print
			// and run no frame.
			Drag (float.Parse (rest, System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "show":
			Show (rest);
			break;
		case "prefs":
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.All ())
				lines.Add (kv.Key + " = " + kv.Value);
			// Sorting with an ordinal comparer gives a fixed order that does not rest on
			// dictionary enumeration.
			lines.Sort (StringComparer.Ordinal);
			lines.ForEach (Console.WriteLine);
			break;
		default:
			Console.WriteLine ("unknown command: " + words[0]);
			break;
		}
	}

	/// <summary>
	/// Returns the first active object with the name. If there is none, activeOnly gives null;
	/// otherwise it gives the first object with that name, active or not.
	/// </summary>
	static GameObject Named (string name, bool activeOnly)
	{
		foreach (GameObject go in Host.Objects ())
			if (go.name == name && go.activeInHierarchy)
				return go;
		return activeOnly ? null : Array.Find (Host.Objects (), go => go.name == name);
	}

	/// <summary>call [OBJECT/]TYPE.METHOD [ARG], as a button's click calls its listener.</summary>
	static void Call (string target, string arg)
	{
		// For "Level1/LoadCurrentLevel.LoadLevel", slash is 6, so objectName is "Level1", typeName
		// is "LoadCurrentLevel" and methodName is "LoadLevel". With no slash, slash is -1 and the
		// type name starts at 0.
		int slash = target.LastIndexOf ('/');
		int dot = target.LastIndexOf ('.');
		string objectName = slash < 0 ? null : target.Substring (0, slash);
		string typeName = target.Substring (slash + 1, dot - slash - 1);
		string methodName = target.Substring (dot + 1);
		Component component = null;
		foreach (GameObject go in Host.Objects ())
		{
			if (!go.activeInHierarchy || (objectName != null && go.name != objectName))
				continue;
			// Types are matched by short name, and the first active object that holds one wins.
			component = Array.Find (go.GetComponents<Component> (), c => c.GetType ().Name == typeName);
			if (component != null)
				break;
		}
		if (component == null)
		{
			Console.WriteLine ("no active " + (objectName == null ? "" : objectName + "/") + typeName);
			return;
		}
		// GetMethods lists only public methods. The first one whose name matches and whose
		// parameter count is 0 without an arg, or 1 with one, is taken.
		MethodInfo method = Array.Find (component.GetType ().GetMethods (), m => m.Name == methodName && m.GetParameters ().Length == (arg == null ? 0 : 1));
		if (method == null)
		{
			Console.WriteLine ("no public method " + typeName + "." + methodName + (arg == null ? "()" : "(ARG)"));
			return;
		}
		object[] values = null;
		try
		{
			if (arg != null)
				values = new object[] { Convert.ChangeType (arg, method.GetParameters ()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
		}
		catch (Exception)
		{
			Console.WriteLine ("can't pass \"" + arg + "\" as " + method.GetParameters ()[0].ParameterType.Name);
			return;
		}
		try
		{
			method.Invoke (component, values);
		}
		catch (TargetInvocationException e)
		{
			// An exception from the invoked method arrives wrapped, so its inner exception is
			// reported and later commands still run.
			Host.Report (e.InnerException);
		}
	}

	/// <summary>The physics stand-in: a trigger enter or exit, or a collision, from OTHER to OBJECT's components.</summary>
	static void Touch (string kind, string objectName, string otherName)
	{
		GameObject target = Named (objectName, true);
		if (target == null)
		{
			Console.WriteLine ("no active object " + objectName);
			return;
		}
		// The other object may be inactive. If no object has the name, a bare one is made, so a
		// name such as "Stranger" still works. Triggers need a Collider on it, so one is added
		// when it has none.
		GameObject other = Named (otherName, false) ?? new GameObject (otherName);
		Collider collider = other.GetComponent<Collider> () ?? other.AddComponent<Collider> ();
		if (kind == "hit")
			target.SendMessage ("OnCollisionEnter", new Collision (other, other.transform.position));
		else
			target.SendMessage (kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider);
	}

	/// <summary>A left-button drag of dx pixels sideways over a few frames, and the frame after the release.</summary>
	static void Drag (float dx)
	{
		// With dx = -100, the mouse moves to x = 380, 360, 340, 320 and 300 in five frames, then
		// is released at 300.
		Vector3 start = new Vector3 (400, 300, 0);
		Input.SetMouse (start, true);
		Host.Frame ();
		for (int i = 1; i <= 5; i++)
		{
			Input.SetMouse (start + new Vector3 (dx * i / 5f, 0, 0), true);
			Host.Frame ();
		}
		Input.SetMouse (start + new Vector3 (dx, 0, 0), false);
		Host.Frame ();
		Host.Frame ();
	}

	/// <summary>A tap on OBJECT as the event system delivers it: pointer down, then up, to the enabled components that take them.</summary>
	static void Press (string objectName)
	{
		GameObject target = Named (objectName, true);
		if (target == null)
		{
			Console.WriteLine ("no active object " + objectName);
			return;
		}
		PointerEventData data = new PointerEventData ();
		// Every pointer-down handler runs before any pointer-up handler.
		foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler> ())
			Deliver (h, () => h.OnPointerDown (data));
		foreach (IPointerUpHandler h in target.GetComponents<IPointerUpHandler> ())
			Deliver (h, () => h.OnPointerUp (data));
	}

	/// <summary>Runs the handler of an enabled component, as the event system does; an exception is printed and play goes on.</summary>
	static void Deliver (object handler, Action call)
	{
		// Only a disabled Behaviour is skipped. A handler that is not a Behaviour always runs.
		if (handler is Behaviour b && !b.enabled)
			return;
		try
		{
			call ();
		}
		catch (Exception e)
		{
			Host.Report (e);
		}
	}

	static void Show (string objectName)
	{
		// A named object is printed even when inactive. With no name, every active object that
		// holds a Text is printed.
		if (objectName.Length > 0)
		{
			GameObject go = Named (objectName, false);
			if (go == null)
				Console.WriteLine ("no object " + objectName);
			else
				Print (go);
			return;
		}
		foreach (GameObject go in Host.Objects ())
			if (go.activeInHierarchy && go.GetComponent<Text> () != null)
				Print (go);
	}

	static void Print (GameObject go)
	{
		Text text = go.GetComponent<Text> ();
		Button button = go.GetComponent<Button> ();
		// The button shows "[can press]" only when it is both enabled and interactable.
		Console.WriteLine (go.name + (go.activeInHierarchy ? " (active)" : " (inactive)")
			+ (text != null ? ": \"" + text.text + "\"" : "")
			+ (button != null ? (button.enabled && button.interactable ? " [can press]" : " [can't press]") : ""));
	}
}
