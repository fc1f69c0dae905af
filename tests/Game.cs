using System;
using System.IO;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one world: the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does, on a settings file of the test's own.
/// </summary>
static class Game {

	public static void Fresh (bool vr = false, bool highGraphics = false) {
		PlayerPrefs.file = Path.GetTempFileName ();
		PlayerPrefs.SetInt ("VR_On", vr ? 1 : 0);
		PlayerPrefs.SetInt ("HG_On", highGraphics ? 1 : 0);
		SystemInfo.supportsGyroscope = true;
		Scenes.Register ();
	}

	// From the splash (which keeps the ad service) to the menu, then to the named scene.
	public static void Open (string scene = "Main_Menu") {
		Player.Begin (0);
		Player.Do ("wait 1.1");
		if (scene != "Main_Menu") {
			SceneManager.LoadScene (scene);
			Player.Frame ();
		}
	}

	public static void Do (params string[] commands) => Array.ForEach (commands, Player.Do);

	public static string Screen => Player.ScreenText ();

	public static T Find<T> () => UnityEngine.Object.FindObjectOfType<T> ();

	public static GameObject Ship => GameObject.FindGameObjectWithTag ("Player");

	// What the game prints while the commands play.
	public static string Printed (params string[] commands) {
		TextWriter console = Console.Out;
		var printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			Do (commands);
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
