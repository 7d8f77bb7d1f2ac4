/*
 * Rotates the excavator base about its local Y axis from the joystick's horizontal axis each
 * physics step, wrapping the angle through 0/360. Input is read first in every step, and the base
 * and arm angles are recorded once when the horizontal input returns to zero.
 */
using UnityEngine;

public class craneBaseControls : MonoBehaviour {
	[HideInInspector]public CNJoystick JoyStick;
	[HideInInspector]public CNTouchpad TouchPad;
	[HideInInspector]public float VerticalMovement;
	[HideInInspector]public float HorizontalMovement;
	[HideInInspector]public float VerticalTouchPadMovement;
	[HideInInspector]public float HorizontalTouchPadMovement;
	
	public GameObject Excavator;
	public GameObject FullArm;
	public float UpperLimitFullArmAngle;
	public float LowerLimitFullArmAngle;
	public float LastFullArmAngle;
	public GameObject ExcBase;
	public float LastBaseAngle;
	private bool FingerDown;
	public float speed = 1.0f;


	// Use this for initialization
	void Start () 
	{
		GetJoyStick();
	}

	/// <summary>
	/// Keeps a joystick that is already assigned, otherwise takes the CNJoystick on this same
	/// GameObject; later steps assume one is found.
	/// </summary>
	private void GetJoyStick()
	{
		if (JoyStick==null) {
			JoyStick = gameObject.GetComponent<CNJoystick>();
		}
	}

	
	private void GetInput()
	{
		VerticalMovement = JoyStick.GetAxis("Vertical");
		HorizontalMovement = JoyStick.GetAxis("Horizontal");

		if (HorizontalMovement !=0){		
			FingerDown = true;
			}
		else {
			// Runs only on the first zero reading after movement, so the saved angles are where
			// the release left them.
			if (FingerDown){
				LastBaseAngle=ExcBase.transform.localEulerAngles.y;
				LastFullArmAngle =FullArm.transform.localEulerAngles.x;
			}
			FingerDown = false;
		}
	}

	void FixedUpdate()
	{		

		GetInput();
		//excavator transform control code
		//--------------------------------------------------------
		//Move Base
			Quaternion rotation;
			//--------------------

		if (JoyStick.GetAxis("Horizontal")!=0) {

			float baseAngle = ExcBase.transform.localEulerAngles.y;	
			baseAngle += HorizontalMovement * speed;
			// Euler Y reads within 0-360, so a sign change means the step crossed zero: Y 0.5 with
			// input -1 and speed 1 gives -0.5, which snaps to 359.99.
			if(baseAngle < 0 && HorizontalMovement<0)
			{
				baseAngle = 359.99F;
			}
			if(baseAngle > 360 && HorizontalMovement>0)
			{		
				baseAngle = 0;
			}
			rotation = Quaternion.Euler( ExcBase.transform.localEulerAngles.x, baseAngle, ExcBase.transform.localEulerAngles.z );
					
			ExcBase.transform.localRotation= rotation;
			
		}
	}

}
