// The stand-in player: plays the engine's frame loop (messages, coroutines, physics, scene loading), takes
// typed commands one a line and prints the screen as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace Stubs {

	public static class Player {
		public const float frameTime = 1f / 60f;
		// The loaded scene's objects, the kept ones (DontDestroyOnLoad) among them; prefabs are not here.
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		internal static int pendingScene = -1;
		internal static bool quit;
		static List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		public static void Run (TextReader input) {
			Begin (0);
			Console.Write (ScreenText ());
			for (string line; !quit && (line = input.ReadLine ()) != null;) {
				Do (line);
				if (!quit) Console.Write (ScreenText ());
			}
		}

		// A fresh start: nothing kept, no input held, then the scene at that build index for one frame.
		public static void Begin (int scene) {
			objects.Clear ();
			routines.Clear ();
			doomed.Clear ();
			quit = false;
			Time.timeScale = 1f;
			CrossPlatformInputManager.axes.Clear ();
			Input.gyro = new Gyroscope ();
			pendingScene = scene;
			Frame ();
		}

		// Takes the object and its children out of the scene: it is only copied from.
		public static GameObject Prefab (GameObject g) {
			objects.Remove (g);
			foreach (Transform child in g.transform.children) Prefab (child.gameObject);
			return g;
		}

		public static void Do (string line) {
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			int frames = 1;
			Action input = null;
			try {
				switch (w [0]) {
				case "press": input = () => Press (w [1]); break;
				case "toggle":
					input = () => {
						foreach (Toggle t in objects.Where (g => g.name == w [1] && g.activeInHierarchy).SelectMany (g => g.components.OfType<Toggle> ()))
							t.isOn = !t.isOn;
					};
					break;
				case "key": Input.keysDown.Add (Enum.Parse<KeyCode> (w [1])); break;
				case "axis": CrossPlatformInputManager.axes [w [1]] = Number (w [2]); break;
				case "tilt": Input.gyro.tilt = new Vector3 (Number (w [1]), Number (w [2]), Number (w [3])); break;
				case "wait": frames = (int)Math.Round (Number (w [1]) * 60); break;
				default: throw new ArgumentException ();
				}
			} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) {
				Console.WriteLine ("? " + line + ": use press NAME, toggle NAME, key NAME, axis NAME V, tilt X Y Z or wait S");
				return;
			}
			for (int i = 0; i < frames && !quit; i++) Frame (i == 0 ? input : null);
		}

		static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

		// A button press: the public method of that name on the scene's active scripts.
		static void Press (string name) {
			var found = Scripts ().Select (b => (b, m: b.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes)))
				.Where (p => p.m != null).ToList ();
			if (found.Count == 0) Console.WriteLine ("No button " + name + " here");
			foreach (var (b, m) in found) Call (b, m, null);
		}

		// One frame; a button or toggle is used after the scene loading and before the scripts run.
		public static void Frame (Action input = null) {
			if (pendingScene >= 0) Load ();
			input?.Invoke ();
			foreach (GameObject g in objects.Where (g => g.activeInHierarchy).ToList ()) Wake (g);
			foreach (MonoBehaviour b in Scripts ())
				if (b.enabled && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			if (Time.timeScale > 0) Physics ();
			foreach (MonoBehaviour b in Scripts ())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy) Send (b, "Update");
			foreach (Routine r in routines.ToList ()) {
				r.wait -= Time.deltaTime;
				if (!objects.Contains (r.owner.gameObject)) routines.Remove (r);
				else if (r.wait <= 0.0001f) {
					routines.Remove (r);
					Resume (r);
				}
			}
			foreach (GameObject g in doomed) Remove (g);
			doomed.Clear ();
			Input.keysDown.Clear ();
		}

		static void Load () {
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject g in objects.Where (g => !Kept (g)).ToList ()) Destroyed (g);
			objects.RemoveAll (g => !Kept (g));
			touching.Clear ();
			SceneManager.scenes [index].setup ();
		}

		static bool Kept (GameObject g) => g.persistent || (g.transform.parent != null && Kept (g.transform.parent.gameObject));

		// An object destroyed twice in a frame, or with its parent, is removed once.
		static void Remove (GameObject g) {
			if (!objects.Remove (g)) return;
			Destroyed (g);
			g.transform.parent?.children.Remove (g.transform);
			foreach (Transform child in g.transform.children.ToList ()) Remove (child.gameObject);
		}

		static List<MonoBehaviour> Scripts () => objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		internal static void Wake (GameObject g) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
				b.awoken = true;
				Send (b, "Awake");
				if (b.enabled) Send (b, "OnEnable");
			}
		}

		static void Destroyed (GameObject g) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().Where (b => b.awoken)) Send (b, "OnDestroy");
		}

		internal static void Resume (Routine r) {
			if (!r.body.MoveNext ()) return;
			r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0f;
			routines.Add (r);
		}

		static void Send (MonoBehaviour b, string message, object argument = null) {
			if (!messages.TryGetValue ((b.GetType (), message), out MethodInfo m))
				messages [(b.GetType (), message)] = m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) Call (b, m, m.GetParameters ().Length == 0 ? null : new [] { argument });
		}

		// An error in a script is logged and the game goes on, as in the engine.
		static void Call (MonoBehaviour b, MethodInfo m, object[] arguments) {
			try {
				m.Invoke (b, arguments);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}

		// Boxes that begin to overlap this frame: triggers hear OnTriggerEnter, the others OnCollisionEnter.
		static void Physics () {
			var boxes = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<BoxCollider> ())
				.Where (c => c.enabled).Select (c => (c, at: c.transform.position, half: Abs (c.transform.lossyScale / 2))).ToList ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					var (a, b) = (boxes [i], boxes [j]);
					if (Math.Abs (a.at.x - b.at.x) >= a.half.x + b.half.x
						|| Math.Abs (a.at.y - b.at.y) >= a.half.y + b.half.y
						|| Math.Abs (a.at.z - b.at.z) >= a.half.z + b.half.z) continue;
					now.Add ((a.c, b.c));
					if (touching.Contains ((a.c, b.c))) continue;
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					foreach (var (self, other) in new [] { (a.c, b.c), (b.c, a.c) })
						foreach (MonoBehaviour s in self.gameObject.components.OfType<MonoBehaviour> ())
							Send (s, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision { collider = other });
				}
			touching = now;
		}

		static Vector3 Abs (Vector3 v) => new Vector3 (Math.Abs (v.x), Math.Abs (v.y), Math.Abs (v.z));

		// What the screen shows: every visible text, toggle and light, and where the player's ship is.
		public static string ScreenText () {
			var s = new StringBuilder ("------\n");
			foreach (GameObject g in objects.Where (g => g.activeInHierarchy)) {
				foreach (Component c in g.components) {
					if (c is Text t && t.enabled && t.text != "") s.AppendLine (t.text);
					if (c is Toggle o && o.enabled) s.AppendLine ((o.isOn ? "[x] " : "[ ] ") + g.name);
					if (c is Light l && l.enabled) s.AppendLine (g.name + " light " + l.intensity.ToString ("F2", CultureInfo.InvariantCulture));
				}
				if (g.tag == "Player") s.AppendLine ("Ship at " + g.transform.position + " heading " + g.transform.forward);
			}
			return s.ToString ();
		}
	}
}
