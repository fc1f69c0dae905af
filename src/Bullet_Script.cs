using UnityEngine;

/// <summary>
/// A bullet of either side. It hurts the ship it hits and is gone; a missed bullet is gone after lifeTime.
/// </summary>
public class Bullet_Script : MonoBehaviour {

	public float speed = 60f;
	public int damage = 5;
	public float lifeTime = 3f;

	void Update () {

		transform.Translate (0, 0, speed * Time.deltaTime);

		lifeTime -= Time.deltaTime;
		if (lifeTime <= 0) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider col) {

		Health_Script player = col.GetComponent<Health_Script> ();
		Combat_AI enemy = col.GetComponent<Combat_AI> ();

		if (player != null) {
			player.DeductHealth (damage);
			Destroy (gameObject);
		}

		// A ship shot from afar turns on the player.
		if (enemy != null) {
			enemy.health -= damage;
			enemy.LookAtEnemy ();
			Destroy (gameObject);
		}
	}
}
