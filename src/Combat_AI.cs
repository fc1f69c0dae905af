/*
 * Drives an enemy ship each frame from its distance and bearing to a target, by default the
 * Player-tagged object. In idle it hands movement to Ship_Controller_NoVR. In chasing it turns
 * that controller off, faces the target and fires on a cooldown. In chasingButNotShooting it keeps
 * the controller on and faces the target. At zero health it spawns meraDhamaka, destroys its
 * parent and adds a kill to the target's Health_Script.
 */
using UnityEngine;
using UnityEngine.UI;

public class Combat_AI : MonoBehaviour {

	public Transform enemy;
	public enum states{
		idle,chasing,chasingButNotShooting
	}
	public states stateOfMind;
	public float rangeOfDetection;
	public float turningSpeed = 1f;
	public bool isEnemyAtBack;
	public float shootingCooldown = 1f;
	private float tempTimer;
	public GameObject bulletObj;
	public Transform shootingPt;
	private float criticalDist;
	private float veryLongDistance;
	public int health = 10;
	public Image healthBar;
	public GameObject meraDhamaka;

	// Use this for initialization
	void Start () {
		
		tempTimer = shootingCooldown;
		stateOfMind = states.idle;
		// With rangeOfDetection 100, criticalDist is 40 and veryLongDistance is 200.
		criticalDist = rangeOfDetection * 0.4f;
		veryLongDistance = rangeOfDetection * 2f;

		if (enemy == null) {
			enemy = GameObject.FindGameObjectWithTag ("Player").transform;
		}

	}
	
	// Update is called once per frame
	void Update () {


		Vector3 directionToEnemy = (enemy.position - transform.position).normalized;

		// A positive dot product means the target lies in the front half-space.
		if (Vector3.Dot (directionToEnemy, transform.forward) > 0) {
			isEnemyAtBack = false;
		} else {
			isEnemyAtBack = true;
		}
		if (tempTimer > 0) {
			tempTimer -= Time.deltaTime;
		}

		// Clamping to exactly 0 lets Shoot test tempTimer == 0.
		if (tempTimer <= 0) {
			tempTimer = 0f;
		}
		float distance = Vector3.Distance (transform.position, enemy.position);

		if (distance >= veryLongDistance) {
			stateOfMind = states.chasingButNotShooting;
		} else if (distance > rangeOfDetection && distance < veryLongDistance && stateOfMind != states.chasingButNotShooting) {
			stateOfMind = states.idle;
		}

		if (isEnemyAtBack == false && distance <= rangeOfDetection) {
			stateOfMind = states.chasing;
		}

		if (distance <= criticalDist) {
			stateOfMind = states.chasing;	
		}

		if (stateOfMind == states.idle) {
			GetComponent<Ship_Controller_NoVR> ().enabled = true;	
		}
		if (stateOfMind == states.chasing) {
			GetComponent<Ship_Controller_NoVR> ().enabled = false;
			transform.LookAt (enemy);
			Shoot ();
		}

		if (stateOfMind == states.chasingButNotShooting) {
			GetComponent<Ship_Controller_NoVR> ().enabled = true;
			transform.LookAt (enemy);
		}
			
		// Health 10 gives full scale and 5 gives half.
		healthBar.transform.localScale = new Vector3(health/10f,1,1);

		if (health <= 0) {

			Instantiate (meraDhamaka, transform.position, Quaternion.identity);
			Destroy (transform.parent.gameObject);
			enemy.GetComponent<Health_Script> ().kills++;
		}
			


	}

	void Shoot(){
		if (tempTimer == 0) {
			Instantiate (bulletObj, shootingPt.position, shootingPt.rotation);
			tempTimer = shootingCooldown;
		}
	}

	public void LookAtEnemy(){
		stateOfMind = states.chasingButNotShooting;
	}


}
