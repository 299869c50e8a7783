// Stand-ins for the outside scripts on the player: the third-person controller and camera of
// Unity's Standard Assets, and an on-screen joystick from the Asset Store.
using UnityEngine;

public class ThirdPersonController :MonoBehaviour {}
public class ThirdPersonCamera :MonoBehaviour {}

public class UltimateJoystickJAVA :MonoBehaviour {
	public Vector3 input;

	public void resetAllSettings(){
		input = new Vector3(0, 0, 0);
	}
}
