using UnityEngine;

public class Pause_Script : MonoBehaviour {

	public bool isPaused;
	public GameObject pauseWindow;

	public void PauseButton(){
		isPaused = !isPaused;
	}
		
	// Update is called once per frame
	void Update () {

		// Besides the window, Time.timeScale stops the gameplay while paused.
		if (isPaused) {
			pauseWindow.SetActive (true);
			Time.timeScale = 0f;
		} else if (!isPaused) {
			pauseWindow.SetActive (false);
			Time.timeScale = 1f;
		}
	
	}

	// Time.timeScale outlasts the scene, so leaving while paused must not freeze the next one.
	void OnDestroy(){
		Time.timeScale = 1f;
	}

	public void QuitButton(){

		// Build index 0 is the scene that is loaded on quit.
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);

	}
}
