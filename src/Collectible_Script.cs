/*
 * Turns an object into a respawning pickup. When the Player-tagged object comes within 1.5 times
 * the pickup's x scale, it grants health, a shooting level or a shield, then hides its renderers,
 * halo and box collider. After resurrectionTime seconds it shows again and can be collected anew.
 */
using UnityEngine;

public class Collectible_Script : MonoBehaviour {

	public GameObject player;
	public enum typeOfAbility
	{
		health,weaponUpgrade,shield
	}
	public typeOfAbility ability;
	public float resurrectionTime = 10f;
	private float tempTimer;

	private bool dissapear;


	// Use this for initialization
	void Start () {

		player = GameObject.FindGameObjectWithTag ("Player");
		tempTimer = resurrectionTime;
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Vector3.Distance (transform.position, player.transform.position) <= transform.localScale.x*1.5f && dissapear == false) {

			if (ability == typeOfAbility.health) {
				player.GetComponent<Health_Script> ().IncreaseHealth (20);
			} 
			else if (ability == typeOfAbility.weaponUpgrade) {
				player.GetComponent<Shooting_Script> ().levelOfShooting++;
			}
			else if(ability == typeOfAbility.shield){
				player.GetComponent<Health_Script> ().applyShield ();
			}
			
			dissapear = true;
		}

		Renderer[] rds = gameObject.GetComponentsInChildren<Renderer> ();

		foreach (Renderer a in rds) {
			a.enabled = !dissapear;
		}


		Component halo = GetComponent("Halo");
		// The Halo component is reached by name, and its enabled property is set through
		// reflection.
		halo.GetType().GetProperty("enabled").SetValue(halo, !dissapear, null);

		GetComponent<BoxCollider> ().enabled = !dissapear;

		// The timer counts down only while the pickup is hidden and is refilled every frame while
		// it is visible, so each hide lasts a full resurrectionTime.
		if (dissapear == true) {
			tempTimer -= Time.deltaTime;
		} else if (dissapear == false) {
			tempTimer = resurrectionTime;
		}


		if (tempTimer <= 0) {
			tempTimer = 0;
		}

		if (tempTimer == 0) {
			dissapear = false;
		}
	
	}


}
