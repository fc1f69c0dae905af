/*
 * Waits one second after start, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;

public class splashScree : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(LoadLevel(1.0f));
	}

    IEnumerator LoadLevel(float f)
    {
        yield return new WaitForSeconds(f);
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
