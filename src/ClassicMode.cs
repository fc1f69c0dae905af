using UnityEngine;
using UnityEngine.UI;


public class ClassicMode : MonoBehaviour {

	public int lives = 3;
	public float speed;
	public GameObject GameOverScreen;
	public float distanceTravelled;
	public Text LivesText;
	public Text DistanceTravelledTexxt;
	private bool calledOnce = false;


	// Use this for initialization
	void Start () {
		
		GameOverScreen.SetActive (false);
		LivesText.text = "lives: " + lives;
		DistanceTravelledTexxt.text = "Score: " + (int)distanceTravelled;
	}
	
	// Update is called once per frame
	void Update () {

		// calledOnce makes the game-over work run only once. After that, the game-over branch is
		// skipped and the else branch only shows the score and lives, which no longer change.
		if (lives <= 0 && calledOnce == false) {

			GameOverScreen.SetActive (true);
			GameOverScreen.transform.FindChild ("Final_Score").GetComponent<Text> ().text = "Score: " + (int)distanceTravelled;
			DoTranslation[] doTr = FindObjectsOfType<DoTranslation> ();

			foreach (DoTranslation a in doTr) {
				a.enabled = false;
			}

			calledOnce = true;
		} else {
			
			// The score is the seconds survived, shown truncated to a whole number.
			if (calledOnce == false) {
				distanceTravelled += Time.deltaTime;
			}
			DistanceTravelledTexxt.text = "Score: " + (int)distanceTravelled;
			LivesText.text = "lives: " + lives;
		}

	}
}
