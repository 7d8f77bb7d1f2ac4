/*
 * Shows one-time help panels for level 3, storing a PlayerPrefs flag per panel so later runs skip
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class level3helpController : MonoBehaviour {

	public GameObject controlSwitch , joystickControl , dumpSandHelp;
	public Text help;

	// Use this for initialization
	void Start () {
	if(PlayerPrefs.GetInt("ExcavatorControlsSwitch",0)==0)
		{
			// Saved before the delayed call, so leaving within 1.5 seconds still marks the help as
			// seen.
			PlayerPrefs.SetInt("ExcavatorControlsSwitch",1);
			Invoke("enableControlSwitchHelp",1.5F);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void enableControlSwitchHelp()
	{
		Debug.LogError("Level 3 help 1");
		controlSwitch.SetActive(true);
	}
	public void enableJoystickControlHelp()
	{
		
		joystickControl.SetActive(true);
	}
	public void enableDumpSandHelp()
	{
		if(PlayerPrefs.GetInt("DumpSandHelp",0)==0)
		{
			PlayerPrefs.SetInt("DumpSandHelp",1);
			dumpSandHelp.SetActive(true);
		}
	}
}
