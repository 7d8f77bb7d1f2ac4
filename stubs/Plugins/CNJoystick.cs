// Stand-in for the touch-joystick asset (CNJoystick, CNTouchpad): the stick's axes are read from the
// stand-in's Input, where play/'s axis command and the tests set them.
using UnityEngine;

public class CNJoystick : MonoBehaviour {
	public float GetAxis (string name) {
		return Input.GetAxis (name);
	}
}

public class CNTouchpad : MonoBehaviour { }
