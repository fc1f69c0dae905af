/*
 * Reacts when a Player-tagged collider hits this obstacle: racing obstacles slow the ship, and
 * other obstacles apply a damage effect that costs a life. Settings_DB's isVROn chooses which ship
 * controller receives the slowdown.
 */
using UnityEngine;

public class obstacle_Script : MonoBehaviour {

    public bool racingObstacle;
    public Settings_DB sdb;
    void Start()
    {
        // sdb is looked up only here, so a Settings_DB has to exist in the scene before any
        // collision.
        sdb = FindObjectOfType<Settings_DB>();
    }
    void OnCollisionEnter(Collision col)
    {
        if (sdb.isVROn)
        {
            if (col.collider.tag == "Player")
            {

                if (racingObstacle)
                {
                    col.collider.GetComponent<SpaceshipController>().SlowDown();
                }
                else
                {
                    print("Space ship has collided with asteroids");
                    // Both VR and non-VR use simpleController for damage; only the slowdown target
                    // differs between the two branches.
                    col.collider.GetComponent<simpleController>().ApplyDamageEffect();
                }
            }
        }

        else if(!sdb.isVROn)
        {
            if (col.collider.tag == "Player")
            {
                
                if (racingObstacle)
                {
                    col.collider.GetComponent<Ship_Controller_NoVR>().SlowDown();
                }
                else
                {
                    print("Space ship has collided with asteroids");
                    col.collider.GetComponent<simpleController>().ApplyDamageEffect();
                }
            }
        }
    }
}
