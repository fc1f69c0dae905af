using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Flies the ship. Only the player's ship is turned by the on-screen joystick; enemy and menu ships fly
/// where they point.
/// </summary>
public class Ship_Controller_NoVR : Ship_Flight {

	void Update () {

		if (tag == "Player") {
			Fly (CrossPlatformInputManager.GetAxis ("mera_joy_X"), -CrossPlatformInputManager.GetAxis ("mera_joy_Y"));
		} else {
			Fly (0, 0);
		}
	}
}
