/*
 * Relays enable and disable calls to Cam as named messages.
 */
using UnityEngine;

public class camScript : MonoBehaviour {
	public GameObject Cam;

	public void enableCam()
	{
		Cam.SendMessage("EnableScript");
	}
	public void disableCam()
	{
		Cam.SendMessage("DisableScript");
	}



}
