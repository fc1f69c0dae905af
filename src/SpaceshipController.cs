using UnityEngine;

/// <summary>
/// The VR ship: flies and is turned by tilting the phone.
/// </summary>
public class SpaceshipController : Ship_Flight {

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
		Fly (turn, pitch);
	}
}
