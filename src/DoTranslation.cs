using UnityEngine;

public class DoTranslation : MonoBehaviour {

	public float speed;


	 void OnEnable(){
		// The speed is copied once on enable from the ClassicMode in the scene. A later change to
		// ClassicMode.speed is not picked up until the next enable.
		speed = FindObjectOfType<ClassicMode> ().speed;
	}

	// Update is called once per frame
	void Update () {

		// Objects move toward negative z, so the world streams past the player.
		transform.Translate (0, 0, -speed * Time.deltaTime);

	}
}
