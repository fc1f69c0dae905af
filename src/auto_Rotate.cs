/*
 * Spins the object around its local Z axis by speed degrees per second.
 */
using UnityEngine;

public class auto_Rotate : MonoBehaviour {

    public float speed = 10f;

    private void Update()
    {
        this.transform.localEulerAngles += new Vector3(0f, 0f, speed * Time.deltaTime);
    }

        
}
