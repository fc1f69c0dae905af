/*
 * Opens the three racing scenes and checks that checkpoints count once each up to the finish, that
 * an obstacle slows the ship for a while, and that checkpoint lights blink.
 */
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

public class RacingTests {

	static void FlyTo (string checkpoint) {
		// The ship is moved onto the checkpoint, then a short wait lets the pass be handled.
		Game.Ship.transform.position = Player.objects.First (g => g.name == checkpoint).transform.position;
		Game.Do ("wait 0.02");
	}

	[Fact]
	public void EachCheckpointCountsOnceUpToTheFinish () {
		Game.Fresh ();
		Game.Open ("Racing_med");
		FlyTo ("Checkpoint1");
		Game.Ship.transform.position = new Vector3 (0, 0, 0);
		FlyTo ("Checkpoint1");
		// Passing Checkpoint1 twice, with a move away in between, still counts 1 of 5, and its
		// light line leaves the screen.
		Assert.Contains ("Checkpoints: 1/5", Game.Screen);
		Assert.DoesNotContain ("Checkpoint1 light", Game.Screen);
		foreach (string checkpoint in new [] { "Checkpoint2", "Checkpoint3", "Checkpoint4" }) FlyTo (checkpoint);
		Assert.DoesNotContain ("Race finished", Game.Screen);
		FlyTo ("Checkpoint5");
		Assert.Contains ("Checkpoints: 5/5", Game.Screen);
		Assert.Contains ("Race finished in", Game.Screen);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void AnObstacleHalvesTheShipsSpeedForAWhile (bool vr) {
		Game.Fresh (vr);
		Game.Open ("Racing_easy");
		Game.Do ("wait 2");
		float Speed () => vr ? Game.Find<SpaceshipController> ().speed : Game.Find<Ship_Controller_NoVR> ().speed;
		Assert.InRange (Speed (), 10f, 12f);
		Game.Do ("wait 2");
		// After 2 s the speed is between 10 and 12, about half of the 20 it is back at 2 s later.
		Assert.Equal (20f, Speed ());
	}

	[Fact]
	public void CheckpointLightsBlinkBetweenZeroAndOne () {
		Game.Fresh ();
		Game.Open ("Racing_hard");
		Light light = Game.Find<Light> ();
		// The intensity is sampled over 30 frames and must reach both 0 and 1.
		var seen = Enumerable.Range (0, 30).Select (i => { Player.Frame (); return light.intensity; }).ToList ();
		Assert.Equal (0f, seen.Min ());
		Assert.Equal (1f, seen.Max ());
	}
}
