// Stand-in for the game engine's (UnityEngine) time, log, input, device, settings storage, application
// and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime => Player.frameTime * timeScale;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	public enum KeyCode { Escape, P }

	public class Gyroscope {
		public bool enabled;
		internal Vector3 tilt;
		public Vector3 gravity => enabled && SystemInfo.supportsGyroscope ? tilt : Vector3.zero;
	}

	public static class Input {
		public static Gyroscope gyro = new Gyroscope ();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
	}

	public static class SystemInfo {
		public static bool supportsGyroscope = true;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	// Kept in a small file of key=value lines, so settings survive a restart.
	public static class PlayerPrefs {
		public static string file = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, int> Load () => File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => Load ().TryGetValue (key, out int value) ? value : 0;

		public static void SetInt (string key, int value) {
			Dictionary<string, int> all = Load ();
			all [key] = value;
			File.WriteAllLines (file, all.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static void Quit () => Player.quit = true;
		public static void OpenURL (string url) => Console.WriteLine ("Opening " + url);
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		// The build's scene list, in build order: each scene's name and the start's setup of it.
		public static List<(string name, Action setup)> scenes = new List<(string name, Action setup)> ();

		// The scene is loaded once this frame is over.
		public static void LoadScene (int index) => Player.pendingScene = index;
		public static void LoadScene (string name) => LoadScene (scenes.FindIndex (s => s.name == name));
	}
}
