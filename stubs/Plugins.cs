// Stand-ins for the engine's UI (UnityEngine.UI), the on-screen joystick (UnityStandardAssets.CrossPlatformInput),
// the camera glitch effect (Kino.AnalogGlitch) and the ad service's plug-in (admob): a plain ad service that
// prints what it shows.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour { }

	public class Toggle : Behaviour {
		public class ToggleEvent {
			List<Action<bool>> listeners = new List<Action<bool>> ();
			public void AddListener (Action<bool> listener) => listeners.Add (listener);
			internal void Invoke (bool value) => listeners.ForEach (l => l (value));
		}

		public ToggleEvent onValueChanged = new ToggleEvent ();
		bool value;

		// The listeners hear only a change of value.
		public bool isOn {
			get => value;
			set {
				if (this.value == value) return;
				this.value = value;
				onValueChanged.Invoke (value);
			}
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput {

	public static class CrossPlatformInputManager {
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static float GetAxis (string name) => axes.TryGetValue (name, out float v) ? v : 0f;
	}
}

namespace Kino {

	public class AnalogGlitch : UnityEngine.MonoBehaviour {
		public float horizontalShake;
	}
}

namespace admob {

	public enum AdSize { Banner }

	public static class AdPosition {
		public const int BOTTOM_CENTER = 7;
	}

	public class Admob {
		static Admob instance;
		string bannerID, interstitialID;
		bool interstitialReady;

		public static Admob Instance () => instance ??= new Admob ();

		public void initAdmob (string bannerID, string interstitialID) {
			this.bannerID = bannerID;
			this.interstitialID = interstitialID;
		}

		/// <summary>
		/// Size, position, marginY and name only go into a printed line with the banner ID from
		/// initAdmob; nothing is placed on screen, unlike the plugin, whose banner is drawn at the
		/// given position.
		/// </summary>
		public void showBannerRelative (AdSize size, int position, int marginY, string name) =>
			Console.WriteLine ("Ad: " + size + " " + name + " (" + bannerID + ") shown");

		public void loadInterstitial () => interstitialReady = true;
		public bool isInterstitialReady () => interstitialReady;

		public void showInterstitial () {
			Console.WriteLine ("Ad: interstitial (" + interstitialID + ") shown");
			interstitialReady = false;
		}
	}
}
