using UnityEngine;

public class Pause_Script : MonoBehaviour {

	public bool isPaused;
	public GameObject pauseWindow;

	public void PauseButton(){
		isPaused = !isPaused;
	}
		
	// Update is called once per frame
	void Update () {

		// This only shows or hides the window. Time.timeScale is untouched, so gameplay keeps
		// running.
		if (isPaused) {
			pauseWindow.SetActive (true);
		} else if (!isPaused) {
			pauseWindow.SetActive (false);
		}
	
	}

	public void QuitButton(){

		// Build index 0 is the scene that is loaded on quit.
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);

	}
}
