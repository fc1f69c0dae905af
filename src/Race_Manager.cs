using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the checkpoints passed against those in the scene, and shows the time taken once the last is passed.
/// </summary>
public class Race_Manager : MonoBehaviour {

	public Text checkpointsText;
	public GameObject finishScreen;
	public Text finishTime;
	private int checkpointsPassed;
	private int totalCheckpoints;
	private float raceTime;

	void Start () {
		totalCheckpoints = FindObjectsOfType<halo_blinkin> ().Length;
		finishScreen.SetActive (false);
	}

	void Update () {

		if (checkpointsPassed < totalCheckpoints) {
			raceTime += Time.deltaTime;
		}
		checkpointsText.text = "Checkpoints: " + checkpointsPassed + "/" + totalCheckpoints;
	}

	public void IncreaseChecpointsByValue (int i) {

		checkpointsPassed += i;

		if (checkpointsPassed >= totalCheckpoints) {
			finishScreen.SetActive (true);
			finishTime.text = "Race finished in " + raceTime.ToString ("F1") + " s";
		}
	}
}
