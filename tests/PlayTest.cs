using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the player as a person would: a fresh save, a scene, typed commands; the output is kept.
/// The game's statics that outlive a scene load start as on a fresh start.
/// </summary>
public abstract class PlayTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();
	protected readonly string prefs = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");

	protected PlayTest ()
	{
		Console.SetOut (output);
		StaticVariables.mGameState = eGameState.MainMenu;
		StaticVariables.mMode = eMODE.Levels;
		StaticVariables.isShowLevelsPage = false;
		MenuManager.fromLevelComplete = false;
		LevelManager.currentCheckPoint = 0;
		UpgradeManager._iVehiclecount = 0;
		UpgradeManager._iLevelscount = 0;
		InGameUIHandler.adType = 0;
		DailyBonusScript1.isDailyBonusAvaliable = false;
		DailyBonusScript1.i_DailyBonusClaimedState = 0;
		SoundsHandler.Instance = null;
		Loading.LevelToLoad = null;
	}

	/// <summary>Starts the player on scene with the save as it is.</summary>
	protected string Start (string scene)
	{
		int from = output.GetStringBuilder ().Length;
		GamePlayer.Start (scene, prefs);
		return output.ToString ().Substring (from);
	}

	/// <summary>Runs player commands and returns what they printed.</summary>
	protected string Run (params string[] commands)
	{
		int from = output.GetStringBuilder ().Length;
		foreach (string c in commands)
			GamePlayer.Command (c);
		return output.ToString ().Substring (from);
	}

	protected static GameObject Find (string name) { return Array.Find (Host.Objects (), g => g.name == name); }

	protected static T Get<T> (string name) { return Find (name).GetComponent<T> (); }

	/// <summary>Whether the object is on screen: it and every parent active.</summary>
	protected static bool Shown (string name) { return Find (name).activeInHierarchy; }

	public void Dispose ()
	{
		Console.SetOut (console);
		Assert.Empty (Host.Exceptions);
		File.Delete (prefs);
	}
}
