using System;
using System.Linq;
using Stubs;
using UnityEngine;

public static class Program {

	// Plays the game from build index 0 on commands typed one a line; --no-gyroscope plays it as a phone
	// without a gyroscope.
	public static void Main (string[] args) {
		SystemInfo.supportsGyroscope = !args.Contains ("--no-gyroscope");
		Scenes.Register ();
		Player.Run (Console.In);
	}
}
