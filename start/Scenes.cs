/*
 * Builds every scene in code: Register lists a name and a setup action for each in build order and
 * hands them to SceneManager.scenes, and the player runs a scene's setup when it loads that index.
 * Each setup makes objects through Obj, which enter the scene in creation order, then adds the
 * game's scripts and fills their fields with labels, panels and child objects. Objects that are
 * only copied at run time, such as bullets, enemies and planets, go through Player.Prefab so they
 * leave the scene. Where a scene has Settings_DB it is created first, so it is woken before the
 * scripts that read it.
 */
using System.Collections.Generic;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The build's scenes, in build order, each set up with the game's scripts. Art is a blank placeholder
/// (a Renderer); each panel carries a Text that names its buttons.
/// </summary>
public static class Scenes {

	public static void Register () {
		// Build indices follow list order: splash is 0, Main_Menu 1, Endless_1 to Endless_5 are 2
		// to 6 and all share one setup, Classic is 7, Arcade 8, and the racing scenes 9 to 11.
		var scenes = new List<(string name, System.Action setup)> { ("splash", Splash), ("Main_Menu", Menu) };
		for (int i = 1; i <= 5; i++) {
			scenes.Add (("Endless_" + i, Endless));
		}
		scenes.Add (("Classic", Classic));
		scenes.Add (("Arcade", Arcade));
		scenes.Add (("Racing_easy", () => Racing (2)));
		scenes.Add (("Racing_med", () => Racing (4)));
		scenes.Add (("Racing_hard", () => Racing (6)));
		SceneManager.scenes = scenes;
	}

	static void Splash () {
		Label ("Space game");
		Obj ("Splash").AddComponent<splashScree> ();
		var ads = Obj ("AdMob").AddComponent<myAdMobManager> ();
		ads.bannerIDAndroid = "banner-id";
		ads.interstitalIDAndroid = "interstitial-id";
	}

	static void Menu () {
		// Settings is the menu's first object, so Player.Frame wakes it before MenuManager and the
		// other menu objects.
		var sdb = Obj ("Settings").AddComponent<Settings_DB> ();
		// A panel's text lists the names to type after press; Player.Press calls the public method
		// of that name on the active scripts.
		Panel ("MainScreen", "Menu: Play  Options  Racing  ShowCredits  ShowTut  Exit  |  Twitter  Youtube  gPlus  MoreGAmes");
		var menu = Obj ("Menu").AddComponent<MenuManager> ();
		menu.sdb = sdb;
		menu.SecondScreenPlay = Panel ("PlayScreen", "Play: Classic  Arcade  Endless");
		menu.racingDifficulties = Panel ("RacingScreen", "Racing: EasyRacing  MedRacing  HardRacing");
		menu.secondScreenOptions = Panel ("OptionsScreen", "Options: toggle VR_Mode  toggle High_Graphics");
		// The toggles are children of the options panel, so the toggle command and the screen text
		// reach them only while that panel is active.
		menu.vrModeToggle = Obj ("VR_Mode", menu.secondScreenOptions.transform).AddComponent<Toggle> ();
		menu.highGraphicsToggle = Obj ("High_Graphics", menu.secondScreenOptions.transform).AddComponent<Toggle> ();
		menu.dialogue = Panel ("Dialogue", "Dialogue: DialogueOK  DialogueCancel");
		Label ("", menu.dialogue.transform, "Message");
		menu.loadingText = Label ("Loading...");
		menu.shipSendinPos = Obj ("ShipSendingPos", null, 0, 0, 20).transform;
		// The menu ship is not tagged Player, so Ship_Controller_NoVR flies each copy straight
		// along its forward; Prefab keeps this template out of the scene, so only copies fly.
		var ship = Obj ("MenuShip");
		ship.AddComponent<Renderer> ();
		ship.AddComponent<Ship_Controller_NoVR> ();
		menu.shipToSpawn = new [] { Player.Prefab (ship) };
		menu.distanceThreshold = 100;
		menu.CreditScreen = Panel ("Credits", "Credits: made by the game's developers (ShowCredits again to close)");
		menu.VR_HelpScreen = Panel ("VR_Help", "VR help: put the phone in a headset and tilt it to steer (key P: show again next time)");
	}

	static void Classic () {
		Obj ("Settings").AddComponent<Settings_DB> ();
		var mode = Obj ("ClassicMode").AddComponent<ClassicMode> ();
		mode.speed = 40;
		mode.LivesText = Label ("");
		mode.DistanceTravelledTexxt = Label ("");
		mode.GameOverScreen = Panel ("GameOver", "Game over: QuitButton");
		Label ("", mode.GameOverScreen.transform, "Final_Score");

		var rig = Obj ("PlayerRig");
		var ship = Obj ("Ship", rig.transform);
		ship.tag = "Player";
		Box (ship, 2, 1, 3);
		// The left camera sits at x -0.1 in the rig and the right one 0.2 to its right as its
		// child, so the eyes are 0.2 apart about the rig's centre, each drawing half the screen.
		var camL = Obj ("Main Camera_L", rig.transform, -0.1f, 2, -8);
		camL.AddComponent<Camera> ().rect = new Rect (0, 0, 0.5f, 1);
		camL.AddComponent<Kino.AnalogGlitch> ();
		var camR = Obj ("Main Camera _R", camL.transform, 0.2f, 0, 0);
		camR.AddComponent<Camera> ().rect = new Rect (0.5f, 0, 0.5f, 1);
		camR.AddComponent<Kino.AnalogGlitch> ();
		var controller = ship.AddComponent<simpleController> ();
		controller.maxOffset = new Vector2 (10, 6);
		controller.allButtons = Panel ("ArrowButtons", "Arrows: ButtonUp  ButtonDown  ButtonLeft  ButtonRight (press again to let go)");
		ShipMods (ship, camL.GetComponent<Camera> (), true);

		// The asteroid patterns stream toward the ship; every third has one in the ship's path.
		for (int i = 1; i <= 30; i++) {
			var pattern = Obj ("Pattern" + i, null, 0, 0, 100 * i);
			pattern.AddComponent<DoTranslation> ();
			for (int k = 0; k < 3; k++) {
				// Pattern 3, for example, puts its first asteroid at local (0, 0, 0), world z 300;
				// the others land up to 12 to the side and 8 up or down, at local z 10 and 20.
				bool inPath = k == 0 && i % 3 == 0;
				var asteroid = Obj ("Asteroid", pattern.transform, inPath ? 0 : Random.Range (-12f, 12f), inPath ? 0 : Random.Range (-8f, 8f), 10 * k);
				asteroid.tag = "Pattern";
				Box (asteroid, 3, 3, 3);
				asteroid.AddComponent<obstacle_Script> ();
			}
		}
		var dust = Obj ("Dust");
		Box (dust, 1, 1, 1);
		dust.AddComponent<obstacle_Script> ();
		var dustStream = Obj ("DustStream");
		dustStream.AddComponent<DoTranslation> ();
		var dustField = Obj ("DustField", dustStream.transform).AddComponent<spawnObstacles> ();
		dustField.obstaclesDust = new [] { Player.Prefab (dust) };
		dustField.dust_Spreader = Obj ("DustSpreader", dustField.transform).transform;
		var cleaner = Obj ("PatternCleaner", null, 0, 0, -30);
		// A trigger 30 behind the ship's start with half-sizes 50, 50 and 1, so anything streamed
		// past the ship within 50 of its centre line overlaps it.
		Box (cleaner, 100, 100, 2, true);
		cleaner.AddComponent<DestroyOnCollision> ();
		PauseAndBack ();
	}

	static void Arcade () {
		Obj ("Settings").AddComponent<Settings_DB> ();
		var ship = FlyingShip ();
		var health = ship.AddComponent<Health_Script> ();
		health.healthT = Label ("");
		health.showKills = Label ("");
		health.killTab = Panel ("KillTab", "Game over, your kills above: QuitButton  ReGetInterstitial");
		health.meriShield = Obj ("Shield", ship.transform);
		Label ("(shield on)", health.meriShield.transform);
		var guns = ship.AddComponent<Shooting_Script> ();
		guns.bulletObj = Bullet (5);
		// The local z of 3 is multiplied by the ship's z scale of 3, putting the point 9 ahead of
		// the centre; the ship's box reaches only 1.5 and a bullet's 0.25, so a new bullet does
		// not start inside the shooter, which carries Health_Script.
		guns.shootingPt = Obj ("ShootingPt", ship.transform, 0, 0, 3).transform;

		var manager = Obj ("ArcadeManager").AddComponent<Arcade_Manager> ();
		manager.waveDeclaration = Label ("");
		manager.enemiesRem = Label ("");
		manager.spawnPoints = new [] { Obj ("Spawn", null, -30, 0, 80).transform, Obj ("Spawn", null, 0, 0, 100).transform, Obj ("Spawn", null, 30, 0, 80).transform };
		// The Enemy tag is on the root, while the collider, Combat_AI and flight sit on the
		// EnemyShip child, which is where a bullet's col.GetComponent finds Combat_AI.
		var enemy = Obj ("Enemy");
		enemy.tag = "Enemy";
		var enemyShip = Obj ("EnemyShip", enemy.transform);
		Box (enemyShip, 2, 1, 3);
		var ai = enemyShip.AddComponent<Combat_AI> ();
		ai.rangeOfDetection = 50;
		ai.bulletObj = Bullet (10);
		ai.shootingPt = Obj ("ShootingPt", enemyShip.transform, 0, 0, 3).transform;
		ai.healthBar = Obj ("HealthBar", enemyShip.transform, 0, 2, 0).AddComponent<Image> ();
		var explosion = Obj ("Explosion");
		explosion.AddComponent<Renderer> ();
		ai.meraDhamaka = Player.Prefab (explosion);
		enemyShip.AddComponent<Ship_Controller_NoVR> ().speed = 25;
		// Each copy of this prefab gets its own shootingPt and healthBar, since Instantiate points
		// fields that refer inside the original at the copy's parts.
		manager.enemyPFB = Player.Prefab (enemy);

		Pickup (Collectible_Script.typeOfAbility.health, 20);
		Pickup (Collectible_Script.typeOfAbility.weaponUpgrade, 40);
		Pickup (Collectible_Script.typeOfAbility.shield, 60);
		PauseAndBack ();
	}

	static void Racing (int obstacles) {
		Obj ("Settings").AddComponent<Settings_DB> ();
		FlyingShip ();
		for (int i = 1; i <= 5; i++) {
			var checkpoint = Obj ("Checkpoint" + i, null, 0, 0, 60 * i);
			// Five triggers at z 60 to 300, all made during setup, so Race_Manager's Start counts
			// 5 halo_blinkin; the Light puts each checkpoint's name and intensity in the screen
			// text.
			Box (checkpoint, 12, 12, 1, true);
			checkpoint.AddComponent<Light> ();
			checkpoint.AddComponent<halo_blinkin> ();
		}
		// Every other obstacle is in the ship's path.
		for (int i = 0; i < obstacles; i++) {
			// For Racing(6) obstacles stand at z 40, 90, 140, 190, 240 and 290; those at x 6 clear
			// a ship flying straight at x 0, since the half-widths add to only 2.5.
			var obstacle = Obj ("RacingObstacle", null, i % 2 == 0 ? 0 : 6, 0, 40 + 50 * i);
			Box (obstacle, 3, 3, 3);
			obstacle.AddComponent<obstacle_Script> ().racingObstacle = true;
		}
		var race = Obj ("RaceManager").AddComponent<Race_Manager> ();
		race.checkpointsText = Label ("");
		race.finishScreen = Panel ("Finish", "Finish: QuitButton");
		race.finishTime = Label ("", race.finishScreen.transform);
		PauseAndBack ();
	}

	static void Endless () {
		Obj ("Settings").AddComponent<Settings_DB> ();
		FlyingShip ();
		var space = Obj ("SpaceGenerator", null, 0, 0, 30).AddComponent<Generate_Space> ();
		space.spawnablePlanets = new [] { Planet ("RedPlanet"), Planet ("BluePlanet"), Planet ("GreenPlanet") };
		space.spawnableElements = new GameObject [0];
		PauseAndBack ();
	}

	static GameObject Planet (string name) {
		var planet = Obj (name);
		planet.AddComponent<Renderer> ();
		planet.AddComponent<auto_Rotate> ();
		return Player.Prefab (planet);
	}

	// The player's ship of Arcade, Racing and the endless levels: both controllers, a camera whose first
	// child is the right eye.
	static GameObject FlyingShip () {
		var ship = Obj ("PlayerShip");
		ship.tag = "Player";
		Box (ship, 2, 1, 3);
		ship.AddComponent<Ship_Controller_NoVR> ();
		ship.AddComponent<SpaceshipController> ();
		// Local (0, 2, -8) is scaled by the ship's (2, 1, 3), so the camera sits 2 above and 24
		// behind the ship's centre.
		var cam = Obj ("Main Camera", ship.transform, 0, 2, -8).AddComponent<Camera> ();
		Obj ("Right Eye", cam.transform).AddComponent<Camera> ();
		ShipMods (ship, cam, false);
		return ship;
	}

	static void ShipMods (GameObject ship, Camera cam, bool mod2) {
		var mods = ship.AddComponent<Apply_Mod_Changes> ();
		mods.mod2 = mod2;
		mods.targetCamera = cam;
		mods.touchCon = Panel ("TouchControls", "Joystick: axis mera_joy_X V  axis mera_joy_Y V");
		mods.someParticles = Obj ("Particles", ship.transform);
		Label ("(high-graphics particles)", mods.someParticles.transform);
	}

	static GameObject Bullet (int damage) {
		var bullet = Obj ("Bullet");
		Box (bullet, 0.5f, 0.5f, 0.5f, true);
		bullet.AddComponent<Bullet_Script> ().damage = damage;
		return Player.Prefab (bullet);
	}

	/// <summary>
	/// The name comes from the enum value, as in healthPickup; the box is solid, so meeting the
	/// ship sends OnCollisionEnter, not OnTriggerEnter, to both.
	/// </summary>
	static void Pickup (Collectible_Script.typeOfAbility ability, float z) {
		var pickup = Obj (ability + "Pickup", null, 0, 0, z);
		Box (pickup, 2, 2, 2);
		pickup.AddComponent<Halo> ();
		pickup.AddComponent<Collectible_Script> ().ability = ability;
		Obj ("Art", pickup.transform).AddComponent<Renderer> ();
	}

	static void PauseAndBack () {
		Label ("Buttons: PauseButton  QuitButton  |  key Escape: back to the menu");
		Obj ("Pause").AddComponent<Pause_Script> ().pauseWindow = Panel ("PauseWindow", "Paused (PauseButton to go on)");
		Obj ("BackButton").AddComponent<back_button> ();
	}

	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject (name);
		g.transform.SetParent (parent);
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	static Text Label (string text, Transform parent = null, string name = "Text") {
		var label = Obj (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static GameObject Panel (string name, string text) {
		var panel = Obj (name);
		Label (text, panel.transform);
		return panel;
	}

	// A box collider, with a blank placeholder for the art.
	static void Box (GameObject g, float x, float y, float z, bool trigger = false) {
		// The scale is the collider's size and also scales children's local positions: a child
		// placed at local (0, 0, 3) on a ship scaled (2, 1, 3) lies 9 ahead of its centre.
		g.transform.localScale = new Vector3 (x, y, z);
		g.AddComponent<BoxCollider> ().isTrigger = trigger;
		g.AddComponent<Renderer> ();
	}
}
