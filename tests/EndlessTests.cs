/*
 * Opens the Endless_3 scene and checks how its planets are spawned and how they turn.
 */
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

public class EndlessTests {

	public EndlessTests () {
		Game.Fresh ();
		Game.Open ("Endless_3");
	}

	[Fact]
	public void PlanetsOfEveryKindAreSpawnedAheadAtTheirSizesAndSteps () {
		string printed = Game.Printed ("wait 30.5");
		var planets = Game.Find<Generate_Space> ().takenPosList;
		// After 30.5 s there must be 30 planets, each of size 10, 20, 30 or 40.
		Assert.Equal (30, planets.Count);
		Assert.Contains ("Object spawned at", printed);
		Assert.All (planets, p => Assert.Contains (p.size, new [] { 10f, 20f, 30f, 40f }));
		// Each planet's z is the previous one's z plus twice that planet's size: after a size-20
		// planet at z 100, the next sits at 140.
		for (int i = 1; i < planets.Count; i++) Assert.Equal (planets [i - 1].position.z + 2 * planets [i - 1].size, planets [i].position.z);
		Assert.Equal (3, Player.objects.Where (g => g.name.EndsWith ("Planet(Clone)")).Select (g => g.name).Distinct ().Count ());
	}

	[Fact]
	public void AutoRotateTurnsAboutZAtItsSpeed () {
		Game.Do ("wait 1.1");
		auto_Rotate planet = Game.Find<auto_Rotate> ();
		float before = planet.transform.localEulerAngles.z;
		Game.Do ("wait 1");
		// In one second the z angle must grow by the planet's speed, within 0.2.
		Assert.InRange (planet.transform.localEulerAngles.z - before, planet.speed - 0.2f, planet.speed + 0.2f);
	}
}
