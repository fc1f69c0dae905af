/*
 * Pulses a Light's intensity between 0 and 1 and, when the player first enters its trigger, hides
 * the object and adds one checkpoint to the Race_Manager.
 */
using UnityEngine;

public class halo_blinkin : MonoBehaviour {

    Light halo;
    public float blinkinSpeed = 10f;
    private bool increasing;
    private bool calledOnce;
    // Use this for initialization
    void Start () {
        halo = GetComponent<Light>();
    }
	
	// Update is called once per frame
	void Update () {

        if (!increasing)
        {
            halo.intensity -= blinkinSpeed * Time.deltaTime;
        }
        else if (increasing)
        {
            halo.intensity += blinkinSpeed * Time.deltaTime;
        }

        // Clamping at each end flips direction, so with blinkinSpeed 10 a full fade from 1 to 0
        // takes 0.1 seconds.
        if(halo.intensity >= 1)
        {
            halo.intensity = 1;
            increasing = false;
        }
        if(halo.intensity <= 0)
        {
            halo.intensity = 0;
            increasing = true;
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player" && !calledOnce)
        {
            GetComponent<Renderer>().enabled = false;
            GetComponent<Light>().enabled = false;
            FindObjectOfType<Race_Manager>().IncreaseChecpointsByValue(1);
            Debug.Log("Collided with player");
            // Stops the same checkpoint from counting twice if the player enters again.
            calledOnce = true;
        }
    }
}
