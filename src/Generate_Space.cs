/*
 * Spawns planets on a timer and places each one relative to the last entry in takenPosList, so the
 * planets form a chain moving forward along z. Every spawnTime seconds, Update asks
 * GeneratePositionForSpawning for a position and size, instantiates a random planet prefab there
 * and scales it uniformly.
 */
using UnityEngine;

using System.Collections.Generic;

public class Generate_Space : MonoBehaviour {

	public GameObject[] spawnablePlanets;
	public GameObject[] spawnableElements;
	public float spawnTime = 1f;
	public List<spawnObj> takenPosList = new List<spawnObj>();
	private Transform thisTransform;
	public float planetsScaleFactor = 1f;
	private float tempTimer;

	public struct spawnObj{
		public Vector3 position;
		public float size;
	}
	// Use this for initialization
	void Start () {
	
		thisTransform = transform;
		tempTimer = spawnTime;
	
	}
	
	// Update is called once per frame
	void Update () {

		if (tempTimer >= 0) {
			tempTimer -= Time.deltaTime;
		}
		if (tempTimer <= 0) {
			tempTimer = 0;
		}

		if (tempTimer == 0) {
			spawnObj spawnedObj = GeneratePositionForSpawning ();
			GameObject planetObj = Instantiate (spawnablePlanets [Random.Range(0,spawnablePlanets.Length)], spawnedObj.position , Quaternion.identity) as GameObject;
			planetObj.transform.localScale = new Vector3 (spawnedObj.size, spawnedObj.size, spawnedObj.size);

			Debug.Log ("Object spawned at " + spawnedObj.position+"\n list count = " + takenPosList.Count);
			tempTimer = spawnTime;
		}
	}

	spawnObj GeneratePositionForSpawning(){

		// multiplier is 1 to 4, so newSize is 10, 20, 30 or 40.
		int multiplier = Random.Range (1, 5);
		int newSize = multiplier * 10;
		if (takenPosList.Count == 0) {
			
			// xOffset is newSize times -2, -1, 0 or 1, and it is used for both x and y.
			float xOffset = newSize * Random.Range (-2, 2);
			Vector3 newPos = new Vector3 (thisTransform.position.x + (xOffset*planetsScaleFactor), thisTransform.position.y + (xOffset*planetsScaleFactor), thisTransform.position.z + 2 * newSize * planetsScaleFactor);
			spawnObj myObj = new spawnObj{ position = newPos, size = newSize };
			takenPosList.Add (myObj);
			return takenPosList [0];

		} else if (takenPosList.Count > 0) {
			
			spawnObj lastObj = takenPosList [takenPosList.Count - 1];
			// Each new planet sits 2 × lastSize × planetsScaleFactor further along z, and x and y
			// each shift back by that amount or stay. With lastSize 20 and factor 1, z grows by 40
			// and x moves by -40 or stays unchanged.
			Vector3 newPos = new Vector3 (lastObj.position.x + (2 * lastObj.size * planetsScaleFactor * Random.Range(-1,1)), lastObj.position.y + (2 * lastObj.size * planetsScaleFactor * Random.Range(-1,1)), lastObj.position.z + (2 * lastObj.size * planetsScaleFactor));
			spawnObj myObj = new spawnObj{ position = newPos, size = newSize };
			takenPosList.Add (myObj);
			return takenPosList [takenPosList.Count - 1];

		}

		return takenPosList [0];}
}
