/*
 * Tracks the player's health, kills and shield, and shows health and kills in UI text each frame.
 * DeductHealth is ignored while a shield is up. applyShield starts a 30-second shield that Update
 * counts down and then removes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Health_Script : MonoBehaviour {

	public Text healthT;
	public Text showKills;
	public int kills;
	[SerializeField]
	private int health = 100;
	public bool canTakeDamage = true;
	public GameObject killTab;
	public GameObject meriShield;
	public float shieldTime = 30f;

	// Use this for initialization
	void Start () {
		killTab.SetActive (false);
		meriShield.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {

		healthT.text = "Health: " + health;
		showKills.text = "Kills: " + kills;

		// GameOver runs once when health reaches 0: the kill tab it shows marks the game as over.
		if (health <= 0) {
			health = 0;
			if (killTab.activeSelf == false) {
				GameOver ();
			}
		}

		// Health is clamped to the range 0 to 100 only here, so IncreaseHealth can push it past
		// 100 until the next Update.
		if (health > 100) {
			health = 100;
		}

		if (canTakeDamage == false) {
			shieldTime -= Time.deltaTime;
			meriShield.SetActive (true);
		}


		if (shieldTime <= 0) {
			canTakeDamage = true;
			shieldTime = 30f;
			meriShield.SetActive (false);
		}
	}

	public void DeductHealth(int i){

		if (canTakeDamage) {
			health -= i;
		}

	}

	public void IncreaseHealth(int i){

		health += i;

	}

	void GameOver(){

		GetComponent<SpaceshipController> ().enabled = false;
		GetComponent<Ship_Controller_NoVR> ().enabled = false;
		killTab.SetActive(true);

		// Random.Range(0, 5) returns 0 to 4, so ShowImageAd is called on about one game over in
		// five.
		int i = Random.Range (0, 5);

		if (i == 0) {
			FindObjectOfType<myAdMobManager> ().ShowImageAd ();
		}


	}

	public void applyShield(){

		shieldTime = 30f;
		canTakeDamage = false;

	}
}
