/*
 * Configures the player ship once in Awake from the Settings_DB found in the scene, choosing VR or
 * touch controls and whether particles show. When mod2 is false it swaps between the
 * SpaceshipController and Ship_Controller_NoVR components. When mod2 is true it keeps one
 * simpleController and sets its controls mode instead.
 */
using UnityEngine;

public class Apply_Mod_Changes : MonoBehaviour {

	private Settings_DB sdb;
	public Camera targetCamera;
	public bool mod2 = false;
	public GameObject touchCon;
	public GameObject someParticles;

	void Awake(){
		sdb = FindObjectOfType<Settings_DB> ();

		if (mod2 == false) {
			if (sdb.isVROn == true) {
				GetComponent<Ship_Controller_NoVR> ().enabled = false;
				GetComponent<SpaceshipController> ().enabled = true;
				Input.gyro.enabled = true;
				touchCon.SetActive (false);
			} else if (sdb.isVROn == false) {
				GetComponent<SpaceshipController> ().enabled = false;
				GetComponent<Ship_Controller_NoVR> ().enabled = true;
				Input.gyro.enabled = false;
				// Without VR, the camera's first child is hidden and the camera is given the whole
				// screen, rect 0,0 to 1,1.
				targetCamera.transform.GetChild (0).gameObject.SetActive (false);
				targetCamera.rect = new Rect (0, 0, 1, 1);
				touchCon.SetActive (true);
			}
		} else if (mod2 == true) {

			if(sdb.isVROn == false){
				targetCamera.transform.GetChild (0).gameObject.SetActive (false);
				targetCamera.rect = new Rect (0, 0, 1, 1);
				touchCon.SetActive (true);
				GetComponent<simpleController> ().controls = simpleController.typeOfControls.nonVR;
			}else if(sdb.isVROn == true){
				Input.gyro.enabled = true;
				touchCon.SetActive (false);
				GetComponent<simpleController> ().controls = simpleController.typeOfControls.VR;
			}


		}

		if (sdb.isHighGraphics == true) {
			someParticles.SetActive (true);
		} else if (sdb.isHighGraphics == false) {
			someParticles.SetActive (false);
		}

	}


}
