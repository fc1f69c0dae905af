using UnityEngine;

/// <summary>
/// The player's guns fire on their own every cooldown. Each weapon upgrade adds one more bullet to a shot.
/// </summary>
public class Shooting_Script : MonoBehaviour {

	public GameObject bulletObj;
	public Transform shootingPt;
	public float shootingCooldown = 0.5f;
	public int levelOfShooting = 1;
	public float bulletSpacing = 1f;
	private float tempTimer;

	void Start () {
		tempTimer = shootingCooldown;
	}

	void Update () {

		if (tempTimer > 0) {
			tempTimer -= Time.deltaTime;
		}

		// The timer is clamped to exactly 0 because Shoot fires only when it equals 0.
		if (tempTimer <= 0) {
			tempTimer = 0f;
		}

		Shoot ();
	}

	void Shoot () {
		if (tempTimer == 0) {
			// The bullets of a shot stand side by side, centred on the shooting point.
			for (int i = 0; i < levelOfShooting; i++) {
				Vector3 offset = shootingPt.rotation * new Vector3 ((i - (levelOfShooting - 1) / 2f) * bulletSpacing, 0, 0);
				Instantiate (bulletObj, shootingPt.position + offset, shootingPt.rotation);
			}
			tempTimer = shootingCooldown;
		}
	}
}
