using UnityEngine;

/// <summary>
/// The flight both ship controllers share: along the ship's forward at its speed, turned as the
/// controller says, and slowed down for a while by a racing obstacle.
/// </summary>
public class Ship_Flight : MonoBehaviour {

	public float speed = 20f;
	public float turningSpeed = 60f;
	private float fullSpeed;

	protected void Awake () {
		fullSpeed = speed;
	}

	// turn and pitch are parts of turningSpeed, from -1 to 1.
	protected void Fly (float turn, float pitch) {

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
