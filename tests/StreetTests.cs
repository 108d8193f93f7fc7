/*
 * Checks what moves in Main and on the menu screens through drag, bump, hit, click and wait
 * commands, reading positions and angles from the rounded show lines. The screen-fit test sets
 * another size with Engine.SetScreen and restores 1280x720 in finally, so later tests see the
 * default.
 */
using UnityEngine;
using Xunit;

// What moves in the street and on the screens: camera, touches, joystick, pedestrians, the
// follower, effects, hit sounds and the screen fit.
public class StreetTests : Play
{
	[Fact]
	public void CameraFollowsBehindAndCyclesViews()
	{
		// 26.57° is atan(5/10): the camera sits 5 up and 10 back, looking down at the dinosaur at
		// the origin.
		Assert.Contains("Main Camera: at (0, 5, -10) angle (26.57, 0, 0)", Run("pref mode 1", "pref selectedplayer 3", "load Splash", "load Main", "show"));
		Assert.Contains("Main Camera: at (0, 5, -5)", Run("drag 0 250", "show"));
		// Each OnCamClick, after four seconds, moves to the next view height (7, then 2, then back
		// to 5).
		Assert.Matches(@"Main Camera: at \([-\d.]+, 7, ", Run("click OnCamClick", "wait 4", "show"));
		Assert.Matches(@"Main Camera: at \([-\d.]+, 2, ", Run("click OnCamClick", "wait 4", "show"));
		Assert.Contains("Main Camera: at (0, 5, -5)", Run("click OnCamClick", "wait 4", "show"));
	}

	[Fact]
	public void TouchDragsRotateThePreviewOutsideTheCorners()
	{
		Assert.Contains("preview: run 0, at (0, 0, 0) angle (0, 6, 0)", Run("load choosediano1", "drag 10 0", "show"));
		// A drag from a corner point leaves the angle unchanged.
		Assert.Contains("angle (0, 6, 0)", Run("drag 10 0 100 100", "show"));
		Assert.Contains("angle (0, 12, 0)", Run("drag 0 0 640 360 10 0", "show"));
		GameObject.Find("Main Camera").GetComponent<Camera>().fieldOfView = 30;
		// Narrowing fieldOfView to 30 changes how far the same 10-pixel drag turns the preview.
		Assert.Contains("angle (0, 14, 0)", Run("drag 10 0", "show"));
	}

	[Fact]
	public void JoystickMovesAndTurnsTheChosenDinosaur()
	{
		Run("pref mode 1", "pref selectedplayer 2", "load Splash", "load Main");
		// Player 2 is Raptor1; a 2-unit step at 9° gives x = 2·sin 9° ≈ 0.31 and z = 2·cos 9° ≈
		// 1.98, and running stops once the drag ends.
		Assert.Contains("Raptor1: run 1, at (0.31, 0, 1.98) angle (0, 9, 0)", Run("drag 450 100", "show"));
		Assert.Contains("Raptor1: run 0", Run("wait 0.02", "show"));
	}

	[Fact]
	public void PedestrianWalksAndDiesWhenTouched()
	{
		Run("pref mode 1", "pref sound 1", "load Splash", "load Main");
		string shown = Run("wait 1", "show");
		Assert.Contains("man: at (", shown);
		Assert.DoesNotContain("man: at (10, 0, 10)", shown);
		// A bump plays death and the scream with sound on; the pedestrian goes between 2.4 and 2.5
		// seconds later.
		Assert.Contains("man plays death\nsound: play scream", Run("bump man"));
		Run("wait 2.4");
		Assert.NotNull(GameObject.Find("man"));
		Run("wait 0.1");
		Assert.Null(GameObject.Find("man"));
	}

	[Fact]
	public void FollowerRunsUntilWithinFiveUnits()
	{
		Assert.Contains("goat: run 0, at (0, 0, 0)", Run("pref mode 1", "load Splash", "load Main", "show"));
		Transform target = GameObject.Find("goattarget").transform;
		// The follower stops near z 8 once it is close to the target, and it never moves the
		// target itself.
		target.position = new Vector3(0, 1, 12);
		Assert.Contains("goat: run 1", Run("wait 1.5", "show"));
		Assert.Contains("goat: run 0, at (0, 0, 8)", Run("wait 4", "show"));
		Assert.Equal(1, target.position.y);
	}

	[Fact]
	public void EffectsGoAfterTheirWait()
	{
		Run("pref mode 1", "load Splash", "load Main", "hit Wall", "wait 3");
		Assert.NotNull(GameObject.Find("concrete(Clone)"));
		// The concrete effect lasts two seconds after its bump, and a bomb's boom about three
		// seconds.
		Run("bump concrete(Clone)", "wait 1.9");
		Assert.NotNull(GameObject.Find("concrete(Clone)"));
		Run("wait 0.1");
		Assert.Null(GameObject.Find("concrete(Clone)"));
		Run("click OnbombClick", "wait 5");
		Assert.NotNull(GameObject.Find("boom(Clone)"));
		Run("wait 3.1");
		Assert.Null(GameObject.Find("boom(Clone)"));
	}

	[Fact]
	public void HitObjectsSoundOnlyWithSoundOn()
	{
		Assert.DoesNotContain("sound: play crash", Run("pref mode 1", "load Splash", "load Main", "hit Wall"));
		Assert.Contains("sound: play crash", Run("pref sound 1", "hit Wall"));
	}

	[Fact]
	public void ScreenFitKeepsTheButtonsAspect()
	{
		string shown = Run("load choosemode1", "show");
		Assert.Contains("background: size 1280x720", shown);
		Assert.Contains("button: size 240x120", shown);
		Engine.SetScreen(1032, 1200);
		// 240x120 becomes 200x100 on the taller screen, keeping the 2:1 shape.
		try { Assert.Contains("button: size 200x100", Run("load choosemode1", "show")); }
		finally { Engine.SetScreen(1280, 720); }
	}
}
