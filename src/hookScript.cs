/*
 * Moves logs from a ground pile to a building one at a time. Trigger contacts record where the
 * hook is, pickLog hides the next ground log and shows one on the hook, and dropLog places it into
 * the building. stackedLogs indexes both arrays, and reaching two reports completion.
 */
using UnityEngine;

public class hookScript : MonoBehaviour {

	[SerializeField]private GameObject hookLog;
	[SerializeField]private GameObject[] buildingLogs;
	[SerializeField]private GameObject[] groundLogs;
	[SerializeField]private GameObject pickLogHelp;
	[SerializeField]private GameObject dropLogHelp;
	[SerializeField]private GameObject gpController;
	private bool inGroundLogs, atRoof , isDropable;
	private int stackedLogs;
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Log"))
		{
			inGroundLogs = true;
			if(!isDropable)
				Invoke("showPickHelp",0.01F);
		}
		else if(other.CompareTag("Build"))
		{
			atRoof = true;
			if(isDropable)
				Invoke("showDropHelp",0.01F);
		}
		

	}
	/// <summary>
	/// Any exit clears both flags, whichever collider left.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		inGroundLogs = false;
		atRoof = false;
	}
	private void showPickHelp(){
		pickLogHelp.SetActive(true);
	}
	private void showDropHelp(){
		dropLogHelp.SetActive(true);
	}
	public void pickLog()
	{
		if(inGroundLogs)
		{
			pickLogHelp.SetActive(false);
			groundLogs[stackedLogs].SetActive(false);
			
			hookLog.SetActive(true);
			
			isDropable =  true;
		}
	}
	public void dropLog()
	{
		if(atRoof && isDropable)
		{
			dropLogHelp.SetActive(false);
			hookLog.SetActive(false);
			buildingLogs[stackedLogs].SetActive(true);
			isDropable = false;
			stackedLogs++;
		}
		// Checked on every call, so each dropLog after the second placed log sends GameComplete
		// again.
		if(stackedLogs>=2)
		{
			gpController.SendMessage("GameComplete");
			
		}
	}
}
