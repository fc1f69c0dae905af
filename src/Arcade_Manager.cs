/*
 * Runs wave-based play. Each wave spawns waveNumber + 3 enemies at random spawn points, and Update
 * polls the objects tagged Enemy, shows their count and starts the next wave once none remain.
 * Each wave start shows a Wave banner for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Arcade_Manager : MonoBehaviour {

	public Text waveDeclaration;
	public Text enemiesRem;
	[SerializeField]
	private int waveNumber;
	public Transform[] spawnPoints;
	public GameObject enemyPFB;
	public GameObject[] enemiesRemaining;


	// Use this for initialization
	void Start () {

		waveNumber = 1;
		SpawnEnemies ();

		waveDeclaration.enabled = false;
		StartCoroutine (ShowWaveDeclaration(2));




	}
	
	// Update is called once per frame
	void Update () {

		enemiesRemaining = GameObject.FindGameObjectsWithTag ("Enemy");
		enemiesRem.text = "Enemies: " + enemiesRemaining.Length + "/" + (waveNumber + 3);


		if (enemiesRemaining.Length == 0) {
			StartNewWave ();
		}
	
	}

	void SpawnEnemies(){
		// Wave 1 spawns 4 enemies and wave 2 spawns 5; the integer Random.Range excludes its upper
		// bound, so any spawn point can be picked.
		for (int i = 0; i < waveNumber + 3; i++) {
			Vector3 randomPos = spawnPoints [Random.Range(0,spawnPoints.Length)].position;
			Instantiate (enemyPFB, randomPos, Quaternion.identity);
		}
	}

	void StartNewWave(){
		waveNumber++;
		SpawnEnemies ();
		StartCoroutine(ShowWaveDeclaration(2));
	}

	IEnumerator ShowWaveDeclaration(float f){
		waveDeclaration.text = "Wave " + waveNumber;
		waveDeclaration.enabled = true;
		yield return new WaitForSeconds (f);
		waveDeclaration.enabled = false;
	}
}
