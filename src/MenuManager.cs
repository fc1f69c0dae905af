/*
 * Runs the main menu. It switches between sub-screens, loads game scenes, and keeps the VR and
 * high-graphics settings in PlayerPrefs and in the shared Settings_DB, which Apply_Mod_Changes
 * reads in its Awake. Changing the VR toggle opens a zooming dialogue, and the VR setting is saved
 * only when DialogueOK runs. A menu ship is spawned at shipSendinPos and replaced whenever it
 * moves farther than distanceThreshold from there.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	public GameObject SecondScreenPlay;
	public GameObject racingDifficulties;
	public GameObject secondScreenOptions;
	public Toggle vrModeToggle;
	public Toggle highGraphicsToggle;
	public GameObject dialogue;
	public Settings_DB sdb;
	enum casesForDialogue{supportsGSandTickedTrue,supportsGSandTickedFalse,doesNotSupportGS};
	casesForDialogue curCase;
	public Text loadingText;
	public Transform shipSendinPos;
	bool showZoomin;
	public GameObject[] shipToSpawn;
	GameObject lastSpawnedShip;
	public float distanceThreshold;
	public float zoomingSpeed = 10f;
	bool areCreditsShown = false;
	public GameObject CreditScreen;
	public GameObject VR_HelpScreen;



	// Use this for initialization
	void Awake () {
	
		SecondScreenPlay.SetActive (false);

		// PlayerPrefs.GetInt returns 0 for a missing key, so the help screen shows on first launch
		// and f_Time is then set to 1.
		if (PlayerPrefs.GetInt ("f_Time") == 0) {
			VR_HelpScreen.SetActive (true);
			PlayerPrefs.SetInt ("f_Time", 1);
		} else if (PlayerPrefs.GetInt ("f_Time") == 1) {
			VR_HelpScreen.SetActive (false);
		}

		racingDifficulties.SetActive (false);
		secondScreenOptions.SetActive (false);
		dialogue.SetActive (false);

		// The VR toggle is set before its listener is added, so loading the saved value does not
		// open the dialogue.
		vrModeToggle.isOn = IntToBool(PlayerPrefs.GetInt ("VR_On"));
		sdb.isVROn = IntToBool(PlayerPrefs.GetInt ("VR_On"));
		vrModeToggle.onValueChanged.AddListener ((bool value) => {

			VRModeListener (value);

		});

		highGraphicsToggle.onValueChanged.AddListener ((bool value) => {

			HighGraphListener (value);

		});

		loadingText.gameObject.SetActive (false);

		CreditScreen.SetActive (false);

		SpawnSS ();

		// The high-graphics toggle is set after its listener is added; if the value changes,
		// HighGraphListener runs and writes the same value back.
		highGraphicsToggle.isOn = IntToBool(PlayerPrefs.GetInt ("HG_On"));
		sdb.isHighGraphics = IntToBool(PlayerPrefs.GetInt ("HG_On"));
	}

	void Update () {

		Vector3 cs = dialogue.transform.localScale;

		if (showZoomin == true) {
			// Lerping from the current scale each frame eases the dialogue toward 1.1 or 0.07;
			// with zoomingSpeed 10 and a 0.02 s frame, it closes 20% of the remaining gap each
			// frame.
			dialogue.transform.localScale = Vector3.Lerp (cs, new Vector3 (1.1f, 1.1f, 1.1f), Time.deltaTime*zoomingSpeed);
		} else if (showZoomin == false) {
			dialogue.transform.localScale = Vector3.Lerp (cs, new Vector3 (0.07f, 0.07f, 0.07f), Time.deltaTime*zoomingSpeed);
		}

		// Checked every frame; the null test stops the method from reading a ship that no longer
		// exists.
		if (lastSpawnedShip != null && Vector3.Distance (lastSpawnedShip.transform.position, shipSendinPos.position) > distanceThreshold) {
			SpawnSS ();
		}

		CreditScreen.SetActive (areCreditsShown);

		// Pressing P clears f_Time so the help screen shows again on the next Awake.
		if (Input.GetKeyDown (KeyCode.P)) {
			PlayerPrefs.SetInt ("f_Time", 0);
		}
	}

	public void Play(){

		// Each screen method shows one panel and hides the others.
		SecondScreenPlay.SetActive (true);
		racingDifficulties.SetActive (false);
		secondScreenOptions.SetActive (false);

	}

	public void Options(){

		SecondScreenPlay.SetActive (false);
		racingDifficulties.SetActive (false);
		secondScreenOptions.SetActive (true);

	}

	public void Exit(){

		Application.Quit ();

	}

	public void Endless(){
		// The integer Random.Range picks a build index from 2 to 6.
		int i = Random.Range (2, 7);
		Debug.Log ("Endless Level loaded " + i);
		StartCoroutine (showLoadingText ());
		SceneManager.LoadScene (i);
	}

	public void Classic(){


		StartCoroutine (showLoadingText ());
		SceneManager.LoadScene ("Classic");

	}

	public void Arcade(){
		StartCoroutine (showLoadingText ());
		SceneManager.LoadScene ("Arcade");
	}

	public void Racing(){

		this.racingDifficulties.SetActive (true);

	}

	public void EasyRacing(){
		StartCoroutine (showLoadingText ());
		SceneManager.LoadScene ("Racing_easy");

	}
	public void MedRacing(){
		StartCoroutine (showLoadingText ());
		SceneManager.LoadScene ("Racing_med");

	}
	public void HardRacing(){
		StartCoroutine (showLoadingText ());
		SceneManager.LoadScene ("Racing_hard");

	}

	void VRModeListener(bool v){

		Debug.Log (SystemInfo.supportsGyroscope);
		// Each branch records curCase so that DialogueOK knows which choice to commit.
		if (SystemInfo.supportsGyroscope == true) {

			if (v == true) {
				ShowDialogue ("The Virtual Reality mode will use your phone's gyroscope.");
				curCase = casesForDialogue.supportsGSandTickedTrue;
			} else if (v == false) {
				ShowDialogue ("Would you like to turn off the Virtual Reality mode ? ");
				curCase = casesForDialogue.supportsGSandTickedFalse;
			}

		} else if (SystemInfo.supportsGyroscope == false) {
			ShowDialogue ("This device does not support Virtual Reality because no gyroscope was found.");
			curCase = casesForDialogue.doesNotSupportGS;
		}


	}

	void HighGraphListener(bool v){
		sdb.isHighGraphics = v;
		if (v == true) {
			PlayerPrefs.SetInt ("HG_On", 1);
		} else if (v == false) {
			PlayerPrefs.SetInt ("HG_On", 0);
		}
	}

	public void ShowDialogue(string msg){
		
		if (VR_HelpScreen.activeSelf == true) {
			VR_HelpScreen.SetActive (false);
		}

		dialogue.SetActive (true);
		showZoomin = true;
		dialogue.transform.FindChild ("Message").GetComponent<Text> ().text = msg;

	}
	public void DialogueOK(){

		// VR_On and sdb.isVROn are changed by the dialogue only here, so only OK commits the
		// choice the dialogue asked about.
		switch (curCase) {
		case casesForDialogue.supportsGSandTickedTrue:
			vrModeToggle.isOn = true;
			PlayerPrefs.SetInt ("VR_On", 1);
			sdb.isVROn = true;
			break;
		case casesForDialogue.supportsGSandTickedFalse:
			vrModeToggle.isOn = false;
			PlayerPrefs.SetInt ("VR_On", 0);
			sdb.isVROn = false;
			break;
		case casesForDialogue.doesNotSupportGS:
			vrModeToggle.isOn = false;
			sdb.isVROn = false;
			PlayerPrefs.SetInt ("VR_On", 0);
			break;
		}
		showZoomin = false;
		// The dialogue zooms out and is deactivated when the wait ends.
		StartCoroutine (waitFor (2f));

	}

	public void DialogueCancel(){

		// Cancel inverts the toggle. Because that change fires VRModeListener again, the dialogue
		// can reopen.
		vrModeToggle.isOn = !vrModeToggle.isOn;
		showZoomin = false;
		StartCoroutine (waitFor (0.5f));
	}
	IEnumerator showLoadingText(){
		
		loadingText.gameObject.SetActive (true);
		yield return new WaitForSeconds (1);

	}
	/// <summary>
	/// Deactivates the dialogue only after the delay, which lets the zoom-out run first.
	/// </summary>
	IEnumerator waitFor(float f){

		yield return new WaitForSeconds (f);
		dialogue.SetActive (false);

	}

	/// <summary>
	/// Destroys the previous ship before spawning a random one, so SpawnSS keeps at most one ship
	/// alive; Ship_Controller_NoVR is then enabled on the new instance.
	/// </summary>
	void SpawnSS(){
		if (lastSpawnedShip != null) {
			Destroy (lastSpawnedShip);
		}

		lastSpawnedShip = Instantiate (shipToSpawn [Random.Range (0, shipToSpawn.Length)], shipSendinPos.position, Quaternion.identity) as GameObject;
		lastSpawnedShip.GetComponent<Ship_Controller_NoVR> ().enabled = true;

	}

	public void Twitter(){
		Application.OpenURL ("https://twitter.com/Obvalor007");
	}

	public void Youtube(){
		Application.OpenURL ("https://www.youtube.com/watch?v=XXXXXXXXXXX");
	}

	public void gPlus(){
		Application.OpenURL ("https://plus.google.com/u/0/000000000000000000000");
	}

	public void MoreGAmes(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ObvaLor%20Studios&hl=en");
	}


	public void ShowCredits(){
		// Only flips the flag; Update applies it to CreditScreen.
		areCreditsShown = !areCreditsShown;
	}

	/// <summary>
	/// Any nonzero value counts as true.
	/// </summary>
	bool IntToBool(int i){

		if (i == 0) {
			return false;
		} else {
			return true;
		}
	}

	public void ShowTut(){
		VR_HelpScreen.SetActive (true);
	}
}
