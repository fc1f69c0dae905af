using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Flies the ship along its forward. Only the player's ship is turned by the on-screen joystick; enemy
/// and menu ships fly where they point.
/// </summary>
public class Ship_Controller_NoVR : MonoBehaviour {

	public float speed = 20f;
	public float turningSpeed = 60f;
	private float fullSpeed;

	void Awake () {
		fullSpeed = speed;
	}

	void Update () {

		if (tag == "Player") {
			float turn = CrossPlatformInputManager.GetAxis ("mera_joy_X") * turningSpeed * Time.deltaTime;
			float pitch = -CrossPlatformInputManager.GetAxis ("mera_joy_Y") * turningSpeed * Time.deltaTime;
			transform.rotation = transform.rotation * Quaternion.Euler (pitch, turn, 0);
		}

		// After a slow-down the ship climbs back to full speed in two seconds.
		if (speed < fullSpeed) {
			speed += fullSpeed * 0.25f * Time.deltaTime;
		}
		if (speed > fullSpeed) {
			speed = fullSpeed;
		}

		transform.Translate (0, 0, speed * Time.deltaTime);
	}

	public void SlowDown () {
		speed = fullSpeed / 2;
	}
}
