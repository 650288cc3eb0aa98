using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests : PlayTest
{
	/// <summary>Every scene of the scene list opens and runs ten seconds of frames without a script exception.</summary>
	[Theory]
	[InlineData ("MenuPage")]
	[InlineData ("pubg dailybonus")]
	[InlineData ("InGame")]
	[InlineData ("F_Menu")]
	[InlineData ("F_Upgrade")]
	[InlineData ("Levels")]
	[InlineData ("Loading")]
	[InlineData ("LoadingScene")]
	public void SceneLoadsAndRuns (string scene)
	{
		// InGame plays the level the menu saved, as it does after the level choice.
		File.WriteAllText (prefs, "SelectedLevel\tint\t1\n");
		Loading.LevelToLoad = "MenuPage";
		Assert.Contains ("[scene] " + scene, Start (scene));
		Run ("wait 10");
		Assert.Empty (Host.Exceptions);
	}
}
