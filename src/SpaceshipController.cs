using UnityEngine;

/// <summary>
/// The VR ship: flies along its forward and is turned by tilting the phone.
/// </summary>
public class SpaceshipController : MonoBehaviour {

	public float speed = 20f;
	public float turningSpeed = 60f;
	private float fullSpeed;

	void Awake () {
		fullSpeed = speed;
	}

	void Update () {

		// Tilt beyond half of gravity on an axis turns the ship; smaller tilts are a dead zone.
		float turn = 0;
		float pitch = 0;
		if (Input.gyro.gravity.x > 0.5f) {
			turn = 1;
		}
		if (Input.gyro.gravity.x < -0.5f) {
			turn = -1;
		}
		if (Input.gyro.gravity.z > 0.5f) {
			pitch = -1;
		}
		if (Input.gyro.gravity.z < -0.5f) {
			pitch = 1;
		}
		transform.rotation = transform.rotation * Quaternion.Euler (pitch * turningSpeed * Time.deltaTime, turn * turningSpeed * Time.deltaTime, 0);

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
