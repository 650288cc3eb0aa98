using UnityEngine;
using Xunit;

/// <summary>Rules of the classes written for the build that the games rest on.</summary>
public class ClassTests : PlayTest
{
	/// <summary>A page's entry animation hands input over only when its tweens have ended; its exit hides the page.</summary>
	[Fact]
	public void PopUpPageHandsOverItsStateOnlyWhenItsAnimationEnds ()
	{
		Start ("F_Menu");
		Run ("wait 0.2");
		Assert.Equal (eGameState.None, StaticVariables.mGameState);
		Run ("wait 0.4");
		Assert.Equal (eGameState.Menu, StaticVariables.mGameState);
		// The daily bonus page opens a second after the menu; closing it leaves the menu in charge.
		Run ("wait 1", "call UIHandler.OnButtonClick DailyBonusClose", "wait 1");
		Assert.Equal (eGameState.Menu, StaticVariables.mGameState);
		Run ("call UIHandler.OnButtonClick Settings", "wait 0.8");
		Assert.Equal (eGameState.None, StaticVariables.mGameState);
		Run ("wait 0.4");
		Assert.False (Find ("MenuPage").activeSelf);
		Assert.Equal (eGameState.Settings, StaticVariables.mGameState);
	}

	/// <summary>The game camera settles behind and above its target at the distance and height it was given.</summary>
	[Fact]
	public void CameraFollowsItsTarget ()
	{
		PlayerPrefsStart ("InGame");
		Run ("wait 5");
		CameraSmoothFollow cam = Object.FindObjectOfType<CameraSmoothFollow> ();
		Transform car = GameManager._instance.player.transform;
		Assert.Same (car, cam.target);
		Vector3 wanted = car.position - car.forward * cam.distance + Vector3.up * cam.height;
		Assert.True (Vector3.Distance (wanted, cam.transform.position) < 0.1f);
	}

	void PlayerPrefsStart (string scene)
	{
		System.IO.File.WriteAllText (prefs, "SelectedLevel\tint\t2\n");
		Start (scene);
	}
}
