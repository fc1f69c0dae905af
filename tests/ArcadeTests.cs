/*
 * Plays the Arcade scene and checks waves, enemy behaviour, health, pickups, the shield and
 * steering. Each test starts on its own settings file with Arcade opened and briefly run. The
 * helpers move objects into place and then step time, either through Game.Do waits or frame by
 * frame through Player.Frame.
 */
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

public class ArcadeTests {

	/// <summary>
	/// xUnit builds a new instance for every test, so each one gets a fresh settings file and a
	/// newly opened Arcade.
	/// </summary>
	public ArcadeTests () {
		Game.Fresh ();
		Game.Open ("Arcade");
		Game.Do ("wait 0.02");
	}

	// One enemy ahead of the ship, facing it or away; the others far off.
	static Combat_AI Enemy (float ahead, bool facingPlayer) {
		Combat_AI[] enemies = GameObject.FindObjectsOfType<Combat_AI> ();
		// Every enemy but the first is moved 1000 up, so only enemies[0] is near the ship; at
		// least one enemy must exist or the indexing throws.
		foreach (Combat_AI other in enemies.Skip (1)) other.transform.position = new Vector3 (0, 1000, 0);
		enemies [0].transform.position = Game.Ship.transform.position + new Vector3 (0, 0, ahead);
		// The enemy sits at +ahead in z from the ship, so a yaw of 180 points it along −z, back at
		// the ship, and 0 points it away.
		enemies [0].transform.rotation = Quaternion.Euler (0, facingPlayer ? 180 : 0, 0);
		return enemies [0];
	}

	static Collectible_Script Take (Collectible_Script.typeOfAbility ability) {
		// Single needs exactly one pickup of that ability in the scene; the pickup stays in the
		// scene after it is taken.
		Collectible_Script pickup = GameObject.FindObjectsOfType<Collectible_Script> ().Single (p => p.ability == ability);
		pickup.transform.position = Game.Ship.transform.position;
		Game.Do ("wait 0.04");
		return pickup;
	}

	// The number of bullets in the player's next shot.
	static int Shot () {
		for (int i = 0; i < 60; i++) {
			Player.Frame ();
			// A player's bullet is told apart by lifeTime 3 and damage 5; counting only in the
			// first frame any appears gives the size of one shot.
			int fired = GameObject.FindObjectsOfType<Bullet_Script> ().Count (b => b.lifeTime == 3f && b.damage == 5);
			if (fired > 0) return fired;
		}
		return 0;
	}

	[Fact]
	public void AClearedWaveStartsTheNextWithOneMoreEnemy () {
		Assert.Contains ("Wave 1", Game.Screen);
		Assert.Contains ("Enemies: 4/4", Game.Screen);
		// Zeroing health directly kills all four enemies at once; wave 2 must then hold 5, one
		// more than wave 1's 4.
		foreach (Combat_AI enemy in GameObject.FindObjectsOfType<Combat_AI> ()) enemy.health = 0;
		Game.Do ("wait 0.05");
		Assert.Contains ("Kills: 4", Game.Screen);
		Assert.Contains ("Wave 2", Game.Screen);
		Assert.Contains ("Enemies: 5/5", Game.Screen);
	}

	[Fact]
	public void AnEnemyInRangeFiresAndThePlayerLosesHealth () {
		// The player's shooting is off, so the enemy lives and only its own fire changes the
		// ship's health.
		Game.Find<Shooting_Script> ().enabled = false;
		Combat_AI enemy = Enemy (30, true);
		Game.Do ("wait 2");
		Assert.Equal (Combat_AI.states.chasing, enemy.stateOfMind);
		Assert.Contains ("Health: 90", Game.Screen);
	}

	[Fact]
	public void ThePlayersBulletsKillAnEnemyAndCountIt () {
		Combat_AI enemy = Enemy (30, false);
		// Frames are stepped until the first hit, at most 120. A bar scale of 0.5 means one bullet
		// of damage 5 left the enemy at 5 of its 10.
		for (int i = 0; i < 120 && enemy.health == 10; i++) Player.Frame ();
		Assert.Equal (0.5f, enemy.healthBar.transform.localScale.x);
		Assert.NotEqual (Combat_AI.states.idle, enemy.stateOfMind);
		Game.Do ("wait 1.5");
		// The enemy's parent object is the one removed, and an explosion clone is left in its
		// place.
		Assert.DoesNotContain (enemy.transform.parent.gameObject, Player.objects);
		Assert.Contains (Player.objects, g => g.name == "Explosion(Clone)");
		Assert.Contains ("Kills: 1", Game.Screen);
	}

	[Fact]
	public void AtNoHealthTheShipStopsAndTheAdIsRolledOnce () {
		Game.Find<Health_Script> ().DeductHealth (100);
		string printed = Game.Printed ("wait 3");
		Assert.Contains ("Health: 0", Game.Screen);
		Assert.Contains ("Game over, your kills", Game.Screen);
		Assert.False (Game.Find<Ship_Controller_NoVR> ().enabled || Game.Find<SpaceshipController> ().enabled);
		Assert.DoesNotContain ("Error: Admob", printed);
		// A second interstitial request after game over must not show another ad, so the ad
		// appears at most once.
		Assert.DoesNotContain ("Ad: interstitial", Game.Printed ("press ReGetInterstitial", "wait 3"));
	}

	[Fact]
	public void PickupsGiveTheirEffectAndComeBack () {
		Health_Script health = Game.Find<Health_Script> ();
		health.DeductHealth (50);
		Take (Collectible_Script.typeOfAbility.health);
		Assert.Contains ("Health: 70", Game.Screen);
		Assert.Equal (1, Shot ());
		Take (Collectible_Script.typeOfAbility.weaponUpgrade);
		Assert.Equal (2, Shot ());
		Collectible_Script shield = Take (Collectible_Script.typeOfAbility.shield);
		// With the shield on, the 10 taken here must leave the shown health at 70.
		health.DeductHealth (10);
		Game.Do ("wait 0.02");
		Assert.Contains ("Health: 70", Game.Screen);
		Assert.Contains ("(shield on)", Game.Screen);
		// A taken pickup is hidden, with its collider, every child renderer and its halo off, and
		// 10 seconds later all of them are on again.
		Assert.False (shield.GetComponent<BoxCollider> ().enabled || shield.gameObject.GetComponentsInChildren<Renderer> ().Any (r => r.enabled) || shield.GetComponent<Halo> ().enabled);
		Game.Do ("wait 10");
		Assert.True (shield.GetComponent<BoxCollider> ().enabled && shield.gameObject.GetComponentsInChildren<Renderer> ().All (r => r.enabled) && shield.GetComponent<Halo> ().enabled);
	}

	[Fact]
	public void TheShieldRunsOutAfterThirtySeconds () {
		Health_Script health = Game.Find<Health_Script> ();
		Take (Collectible_Script.typeOfAbility.shield);
		// The shield still blocks damage at 29.9 s and no longer does at 30.1 s, so it ends in
		// between.
		Game.Do ("wait 29.9");
		Assert.False (health.canTakeDamage);
		Game.Do ("wait 0.2");
		Assert.True (health.canTakeDamage);
		Assert.DoesNotContain ("(shield on)", Game.Screen);
	}

	[Theory]
	[InlineData (30, false, Combat_AI.states.idle)]
	[InlineData (30, true, Combat_AI.states.chasing)]
	[InlineData (10, false, Combat_AI.states.chasing)]
	[InlineData (150, true, Combat_AI.states.chasingButNotShooting)]
	public void AnEnemyChasesWhatItSeesOrWhatIsClose (float ahead, bool facingPlayer, Combat_AI.states expected) {
		Combat_AI enemy = Enemy (ahead, facingPlayer);
		Game.Do ("wait 0.02");
		Assert.Equal (expected, enemy.stateOfMind);
		// The enemy's own Ship_Controller_NoVR is off only in the chasing state.
		Assert.Equal (expected != Combat_AI.states.chasing, enemy.GetComponent<Ship_Controller_NoVR> ().enabled);
	}

	[Theory]
	[InlineData (false, "axis mera_joy_X 1")]
	[InlineData (true, "tilt 1 0 0")]
	public void TheShipTurnsByJoystickOrByTiltInVR (bool vr, string input) {
		// Fresh and Open are run again so that this test can pick the VR setting, which the
		// constructor's setup leaves off.
		Game.Fresh (vr);
		Game.Open ("Arcade");
		Assert.Equal (vr, Game.Find<SpaceshipController> ().enabled);
		Assert.Equal (!vr, Game.Find<Ship_Controller_NoVR> ().enabled);
		Assert.Equal (!vr, Game.Screen.Contains ("Joystick:"));
		Game.Do (input, "wait 0.5");
		// Half a second of full joystick, or of a tilt of (1,0,0), must swing the ship's forward
		// past 0.4 toward +x.
		Assert.True (Game.Ship.transform.forward.x > 0.4f);
	}
}
