/*
 * Destroys the parent of any trigger collider tagged Pattern entering it.
 */
using UnityEngine;

public class DestroyOnCollision : MonoBehaviour {


	void OnTriggerEnter(Collider col){

		if (col.tag == "Pattern") {
			Destroy (col.transform.parent.gameObject);
		}

	}
}
