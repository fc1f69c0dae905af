/*
 * Moves the player ship within a box around its start position, driven by a joystick and toggle
 * buttons in nonVR mode or by gyro tilt in VR mode. Start stores the starting height and finds the
 * left camera, plus the right one in VR. Update applies movement and then decays the shake timers
 * t and t2. ApplyDamageEffect sets those timers and takes a life from ClassicMode.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class simpleController : MonoBehaviour {

    public enum typeOfControls
    {
        VR,
        nonVR,
        keyBoard

    }
    public typeOfControls controls;
    public float speed = 10f;
    /// <summary>
    /// Half-size of the movement box: x is measured from local 0, y from the starting height.
    /// </summary>
    public Vector2 maxOffset;

    float yPos;
    /// <summary>
    /// Toggled by the Button methods; each flag stays true until its method is called again.
    /// </summary>
    public bool startLeft;
    public bool startRight;
    public bool startUp;
    public bool startDown;
    public GameObject allButtons;

    [SerializeField]
    GameObject camL;
    [SerializeField]
    GameObject camR;
    /// <summary>
    /// Remaining shake time for the left and right cameras, also fed directly in as the shake
    /// amount.
    /// </summary>
    float t;
    float t2;

    void Start()
    {
        yPos = transform.localPosition.y;
        camL = transform.parent.FindChild("Main Camera_L").gameObject;
        if (controls == typeOfControls.VR)
        {
            allButtons.SetActive(false);
            camR = camL.transform.FindChild("Main Camera _R").gameObject;
        }
    }
    void Update()
    {

        if (controls == typeOfControls.nonVR)
        {
            // Axes are tested separately, so diagonals move on both; any nonzero value, or a held
            // arrow button, moves at full speed.
            Vector2 finalMove = new Vector2(CrossPlatformInputManager.GetAxis("mera_joy_X"), CrossPlatformInputManager.GetAxis("mera_joy_Y"));

            if (finalMove.x > 0 || startRight)
            {
                Right();
            }
            if (finalMove.x < 0 || startLeft)
            {
                Left();
            }

            if (finalMove.y > 0 || startUp)
            {
                Up();
            }
            if (finalMove.y < 0 || startDown)
            {
                Down();
            }
        }
        else if (controls == typeOfControls.VR)
        {
            // Keeps the screen awake while tilt is the only input.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            allButtons.SetActive(false);
            // Looked up again on any frame where the right camera is still missing.
            if(camR == null)
            {
                camR = camL.transform.FindChild("Main Camera _R").gameObject;
            }
            // Gravity beyond 0.5 on x or z counts as a tilt; smaller tilts leave the ship still.
            if (Input.gyro.gravity.x > 0.5f)
            {
                Right();
            }
            if (Input.gyro.gravity.x < -0.5f)
            {
                Left();
            }
            if (Input.gyro.gravity.z > 0.5f)
            {
                Up();
            }
            if (Input.gyro.gravity.z < -0.5f)
            {
                Down();
            }
        }


        if (t > 0)
        {
            t -= Time.deltaTime;
            camL.GetComponent<Kino.AnalogGlitch>().horizontalShake = t;
        }

        // Snaps an overshoot back to 0, e.g. t of 0.01 minus a 0.016 frame ends at exactly zero
        // shake.
        if(t < 0)
        {
            t = 0;
            camL.GetComponent<Kino.AnalogGlitch>().horizontalShake = 0;
        }

        if(t2 > 0)
        {
            t2 -= Time.deltaTime;
            camR.GetComponent<Kino.AnalogGlitch>().horizontalShake = t2;
        }

        if(t2 < 0)
        {
            t2 = 0;
            camR.GetComponent<Kino.AnalogGlitch>().horizontalShake = 0;
        }
    }

    void Right()
    {
        // The limit is checked before the step, so with maxOffset.x 5, x 4.95 and a 0.1 step, x
        // ends at 5.05.
        if (transform.localPosition.x < maxOffset.x)
        {
            transform.localPosition += new Vector3(speed * Time.deltaTime, 0, 0);
        }
    }

    void Left()
    {
        if (transform.localPosition.x > -maxOffset.x)
        {
            transform.localPosition -= new Vector3(speed * Time.deltaTime, 0, 0);
        }
    }

    void Up()
    { 
        if (transform.localPosition.y < yPos + maxOffset.y)
        {
            transform.localPosition += new Vector3(0, speed * Time.deltaTime, 0);
        }
    }

    void Down()
    {
        if (transform.localPosition.y > yPos - maxOffset.y)
        {
            transform.localPosition -= new Vector3(0, speed * Time.deltaTime, 0);
        }
    }

    public void ButtonUp()
    {
        startUp = !startUp;
    }

    public void ButtonDown()
    {
        startDown = !startDown;
    }

    public void ButtonRight()
    {
        startRight = !startRight;
    }

    public void ButtonLeft()
    {
        startLeft = !startLeft;
    }

    public void ApplyDamageEffect()
    {
        if (controls == typeOfControls.VR)
        {
            t = 0.5f;
            t2 = 0.5f;
        }
        else if (controls == typeOfControls.nonVR)
        {
            // nonVR shakes only the left camera; keyBoard gets no shake but still loses a life.
            t = 0.5f;
        }
        FindObjectOfType<ClassicMode>().lives--;
    }
}
