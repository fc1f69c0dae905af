/*
 * Plays the Classic scene and checks score, lives, hits, game over, the ship's movement box, what
 * the settings choose, pattern removal and pause. Play gives each test its own settings file with
 * the chosen VR and graphics options. Hit forces a collision by moving an asteroid onto the ship,
 * and Shake reads the glitch effect of one named camera.
 */
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

public class ClassicTests {

	static void Play (bool vr = false, bool highGraphics = false) {
		Game.Fresh (vr, highGraphics);
		Game.Open ("Classic");
	}

	// An asteroid is put where the ship is: it hits next frame.
	static void Hit () {
		Game.Find<obstacle_Script> ().transform.position = Game.Ship.transform.position;
		Game.Do ("wait 0.05");
	}

	/// <summary>
	/// Single needs exactly one glitch effect on a camera of that exact name; the names are matched
	/// as written, including the space in "Main Camera _R".
	/// </summary>
	static float Shake (string camera) => GameObject.FindObjectsOfType<Kino.AnalogGlitch> ().Single (g => g.gameObject.name == camera).horizontalShake;

	[Fact]
	public void TheScoreCountsSecondsSurvived () {
		Play ();
		// After 2.1 s the score reads 2, and no life has been lost.
		Game.Do ("wait 2.1");
		Assert.Contains ("lives: 3", Game.Screen);
		Assert.Contains ("Score: 2", Game.Screen);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void AHitCostsALifeAndShakesTheCamera (bool vr) {
		Play (vr);
		Hit ();
		Assert.Contains ("lives: 2", Game.Screen);
		// Right after the hit the left camera shakes above 0.4, and the right one does as well in
		// VR; half a second later the left is back to 0.
		Assert.True (Shake ("Main Camera_L") > 0.4f);
		if (vr) Assert.True (Shake ("Main Camera _R") > 0.4f);
		Game.Do ("wait 0.5");
		Assert.Equal (0, Shake ("Main Camera_L"));
	}

	[Fact]
	public void AtNoLivesTheGameIsOverAndTheWorldAndScoreStop () {
		Play ();
		Game.Do ("wait 1.5");
		// With lives set to 1, the next hit is the last one.
		Game.Find<ClassicMode> ().lives = 1;
		Hit ();
		Assert.Contains ("Game over", Game.Screen);
		Assert.Contains ("lives: 0", Game.Screen);
		// Split gives one more piece than there are matches: two "Score: 1" on screen make three
		// pieces, 3 − 1 = 2. Both the count and Pattern5's z must stay the same 2 seconds later,
		// so the score and the world are stopped.
		Assert.Equal (2, Game.Screen.Split ("Score: 1").Length - 1);
		Vector3 pattern = Player.objects.First (g => g.name == "Pattern5").transform.position;
		Game.Do ("wait 2");
		Assert.Equal (2, Game.Screen.Split ("Score: 1").Length - 1);
		Assert.Equal (pattern.z, Player.objects.First (g => g.name == "Pattern5").transform.position.z);
	}

	[Fact]
	public void TheJoystickAndArrowsMoveTheShipWithinItsBox () {
		Play ();
		Game.Do ("axis mera_joy_X 1", "wait 2");
		// Full joystick for 2 s stops the ship near x 10; the arrows then take it to about −10 and
		// a y of about 6, the edges of its box.
		Assert.InRange (Game.Ship.transform.localPosition.x, 10f, 10.2f);
		Game.Do ("axis mera_joy_X 0", "press ButtonLeft", "press ButtonUp", "wait 3");
		Assert.InRange (Game.Ship.transform.localPosition.x, -10.2f, -10f);
		Assert.InRange (Game.Ship.transform.localPosition.y, 6f, 6.2f);
		Game.Do ("press ButtonLeft", "press ButtonUp", "press ButtonRight", "wait 0.5");
		// The last three presses take x from about −10 to about −5 in half a second, while y stays
		// at about 6.
		Assert.InRange (Game.Ship.transform.localPosition.x, -5.2f, -4.6f);
		Assert.InRange (Game.Ship.transform.localPosition.y, 6f, 6.2f);
	}

	[Fact]
	public void InVRTiltMovesTheShip () {
		Play (vr: true);
		Game.Do ("tilt 1 0 0", "wait 0.5");
		Assert.InRange (Game.Ship.transform.localPosition.x, 4.8f, 5.4f);
		Game.Do ("tilt 0.4 0 0", "wait 0.5");
		// Going from full tilt to a tilt of 0.4 must leave x where it was, between 4.8 and 5.4.
		Assert.InRange (Game.Ship.transform.localPosition.x, 4.8f, 5.4f);
	}

	// Apply_Mod_Changes on a simpleController ship.
	[Theory]
	[InlineData (false, true)]
	[InlineData (true, false)]
	public void TheSettingsPickCamerasControlsAndParticles (bool vr, bool highGraphics) {
		Play (vr, highGraphics);
		var cameras = GameObject.FindObjectsOfType<Camera> ();
		// VR uses two cameras, each half the screen wide; otherwise there is one full-width
		// camera.
		Assert.Equal (vr ? 2 : 1, cameras.Length);
		Assert.Equal (vr ? 0.5f : 1f, cameras [0].rect.width);
		Assert.Equal (vr ? simpleController.typeOfControls.VR : simpleController.typeOfControls.nonVR, Game.Find<simpleController> ().controls);
		Assert.Equal (!vr, Game.Screen.Contains ("Joystick:"));
		Assert.Equal (!vr, Game.Screen.Contains ("Arrows:"));
		// The joystick and arrows show only without VR, and the particle note shows only with high
		// graphics.
		Assert.Equal (highGraphics, Game.Screen.Contains ("(high-graphics particles)"));
	}

	[Fact]
	public void PassedPatternsAreRemoved () {
		Play ();
		Game.Do ("wait 4");
		// After 4 s Pattern1 has been removed while Pattern2 is still there.
		Assert.DoesNotContain (Player.objects, g => g.name == "Pattern1");
		Assert.Contains (Player.objects, g => g.name == "Pattern2");
	}

	[Fact]
	public void PauseQuitAndTheBackKey () {
		Play ();
		// While paused, 2 s of full joystick move neither the score nor the ship.
		Game.Do ("press PauseButton", "axis mera_joy_X 1", "wait 2");
		Assert.Contains ("Paused", Game.Screen);
		Assert.Contains ("Score: 0", Game.Screen);
		Assert.Equal (0, Game.Ship.transform.localPosition.x);
		Game.Do ("press PauseButton");
		Assert.DoesNotContain ("Paused", Game.Screen);
		Game.Do ("press PauseButton", "press QuitButton", "wait 0.1");
		// Quit from pause first shows "Space game", and the menu follows about a second later.
		Assert.Contains ("Space game", Game.Screen);
		Game.Do ("wait 1");
		Assert.Contains ("Menu:", Game.Screen);
		Game.Open ("Classic");
		// Escape in a game scene leads back to the menu.
		Game.Do ("key Escape", "wait 0.1");
		Assert.NotNull (Game.Find<MenuManager> ());
	}
}
