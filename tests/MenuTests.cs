/*
 * Drives the main menu from a fresh settings file. It checks the menu's screens, the help screen,
 * the VR and high-graphics toggles with their dialogues, the moving menu ship, and the buttons
 * that load scenes or open links. Several tests open the menu again to see what the saved settings
 * change.
 */
using Stubs;
using UnityEngine;
using Xunit;

public class MenuTests {

	public MenuTests () {
		Game.Fresh ();
		Game.Open ();
	}

	[Fact]
	public void EachButtonShowsItsScreen () {
		Game.Do ("press Play");
		Assert.Contains ("Play: Classic  Arcade  Endless", Game.Screen);
		Game.Do ("press Options");
		Assert.DoesNotContain ("Play: Classic", Game.Screen);
		Assert.Contains ("[ ] VR_Mode", Game.Screen);
		Game.Do ("press Racing");
		Assert.Contains ("Racing: EasyRacing", Game.Screen);
		Game.Do ("press ShowCredits");
		Assert.Contains ("Credits:", Game.Screen);
		// ShowCredits works as a switch: a second press hides the credits again.
		Game.Do ("press ShowCredits");
		Assert.DoesNotContain ("Credits:", Game.Screen);
		Game.Do ("press ShowTut");
		Assert.Contains ("VR help:", Game.Screen);
	}

	[Fact]
	public void TheHelpScreenShowsOnTheFirstRunAndAfterKeyP () {
		// The help shows on the first open only; pressing P before the next open brings it back.
		Assert.Contains ("VR help:", Game.Screen);
		Game.Open ();
		Assert.DoesNotContain ("VR help:", Game.Screen);
		Game.Do ("key P");
		Game.Open ();
		Assert.Contains ("VR help:", Game.Screen);
	}

	[Fact]
	public void TheVRDialogueKeepsOrFlipsBackTheToggle () {
		Game.Do ("press Options", "toggle VR_Mode");
		Assert.Contains ("The Virtual Reality mode will use your phone's gyroscope.", Game.Screen);
		Game.Do ("press DialogueOK", "wait 2");
		Assert.DoesNotContain ("Dialogue:", Game.Screen);
		// Turning VR on shows the gyroscope note, and OK keeps it on and saves VR_On as 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("VR_On"));

		Game.Open ();
		Game.Do ("press Options");
		Assert.Contains ("[x] VR_Mode", Game.Screen);
		Game.Do ("toggle VR_Mode");
		Assert.Contains ("Would you like to turn off the Virtual Reality mode ? ", Game.Screen);
		// Turning VR off asks first, and Cancel flips the toggle back on while VR_On stays 1.
		Game.Do ("press DialogueCancel", "wait 0.5");
		Assert.Contains ("[x] VR_Mode", Game.Screen);
		Assert.DoesNotContain ("Dialogue:", Game.Screen);
		Assert.Equal (1, PlayerPrefs.GetInt ("VR_On"));
	}

	[Fact]
	public void WithoutAGyroscopeVRStaysOff () {
		// With no gyroscope the toggle is refused: it shows off, VR_On stays 0 and Settings_DB
		// reports VR off.
		SystemInfo.supportsGyroscope = false;
		Game.Do ("press Options", "toggle VR_Mode");
		Assert.Contains ("This device does not support Virtual Reality because no gyroscope was found.", Game.Screen);
		Game.Do ("press DialogueOK");
		Assert.Contains ("[ ] VR_Mode", Game.Screen);
		Assert.Equal (0, PlayerPrefs.GetInt ("VR_On"));
		Assert.False (Game.Find<Settings_DB> ().isVROn);
	}

	[Fact]
	public void HighGraphicsIsSavedAndReadInAGameScene () {
		Game.Do ("press Options", "toggle High_Graphics");
		Assert.Equal (1, PlayerPrefs.GetInt ("HG_On"));
		Game.Do ("press Play", "press Arcade", "wait 0.1");
		// Settings_DB in the Arcade scene reads HG_On as the menu saved it.
		Assert.True (Game.Find<Settings_DB> ().isHighGraphics);
		Assert.Contains ("(high-graphics particles)", Game.Screen);
	}

	[Fact]
	public void TheMenuShipIsReplacedPastTheThreshold () {
		Ship_Controller_NoVR first = Game.Find<Ship_Controller_NoVR> ();
		Game.Do ("wait 1");
		// After 1 s the first ship is past z 30; by 6 s it is gone, and its replacement is below
		// 20 plus distanceThreshold.
		Assert.True (first.transform.position.z > 30);
		Game.Do ("wait 5");
		Ship_Controller_NoVR now = Game.Find<Ship_Controller_NoVR> ();
		Assert.DoesNotContain (first.gameObject, Player.objects);
		Assert.True (now.transform.position.z < 20 + Game.Find<MenuManager> ().distanceThreshold);
	}

	[Fact]
	public void ButtonsLoadTheirScenesAndLinksOpen () {
		Game.Do ("press Play", "press Classic");
		Assert.Contains ("Loading...", Game.Screen);
		Game.Do ("wait 0.1");
		Assert.NotNull (Game.Find<ClassicMode> ());
		foreach (string button in new [] { "Arcade", "Endless", "EasyRacing", "MedRacing", "HardRacing" }) {
			// The menu is opened again before each button, and every button must leave it for a
			// scene that has a Settings_DB.
			Game.Open ();
			Game.Do ("press " + button, "wait 0.1");
			Assert.Null (Game.Find<MenuManager> ());
			Assert.NotNull (Game.Find<Settings_DB> ());
		}
		Game.Open ();
		string printed = Game.Printed ("press Twitter", "press Youtube", "press gPlus", "press MoreGAmes");
		Assert.Equal (4, printed.Split ("Opening https://").Length - 1);
	}
}
