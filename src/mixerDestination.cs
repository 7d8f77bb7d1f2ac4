/*
 * Drives the mixer's docking sequence: staying in the trigger fills a parking meter, and a full
 * meter fades to black and places the mixer at the cement spot. Timed help panels then lead
 * through StartSecondAnim, which moves the mixer and camera to the water spot, and StartAnimation,
 * which plays the drum animator and reports GameComplete five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class mixerDestination : MonoBehaviour {
	[SerializeField]private GameObject animation , cement , water ,mixer , parkingImage , blackOut , gpController , WaterHelp , AnimHelp , driveButtons , mixerUI , mixerBack , camObj;
	[SerializeField]private Transform mixerCementPosition ,mixerWaterPosition  , newCamPos;
	private bool isParking;
	private Image parkingFiller;
	private bool isCalledOnce;
	// Use this for initialization
	void Awake () {
		parkingFiller = parkingImage.GetComponent<Image>();
		parkingImage.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	if(isParking)
	{
		// Grows by 0.01 per frame, so about 100 frames inside the trigger fill the meter; leaving
		// pauses it without resetting.
		parkingFiller.fillAmount += 0.01F;
	}
		// isCalledOnce keeps the fade and scheduled animation from repeating while the fill stays
		// at 1.
		if(!isCalledOnce && parkingFiller.fillAmount >=1)
		{
			isCalledOnce = true;
			blackOut.SetActive(true);
			Invoke("StartFirstAnim", 0.7f);
		}
	}
	void StartFirstAnim()
	{
		driveButtons.SetActive(false);
		mixerUI.SetActive(true);
		blackOut.SetActive(false);
		// Deactivating this object stops Update and the trigger from running again.
		gameObject.SetActive(false);
		parkingImage.SetActive(false);
		mixer.transform.position = mixerCementPosition.position;
		mixer.transform.rotation = mixerCementPosition.rotation;
		animation.SetActive(true);
		cement.SetActive(true);
		mixer.rigidbody.velocity = Vector3.zero;
		Invoke("ShowWaterHelp" , 6f);
	}
	void ShowWaterHelp()
	{
		WaterHelp.SetActive(true);
	}
	public void StartSecondAnim()
	{
		WaterHelp.SetActive(false);
		cement.SetActive(false);
		camObj.transform.localPosition = newCamPos.position;
		camObj.transform.localRotation = newCamPos.rotation;
		mixer.transform.position = mixerWaterPosition.position;
		mixer.transform.rotation = mixerWaterPosition.rotation;
		water.SetActive(true);
		mixer.rigidbody.velocity = Vector3.zero;
		Invoke("ShowAnimHelp" ,6f);
	}
	void ShowAnimHelp()
	{
		AnimHelp.SetActive(true);
	}
	public void StartAnimation()
	{
		AnimHelp.SetActive(false);
		cement.SetActive(false);
		water.SetActive(false);
		mixerBack.GetComponent<Animator>().enabled = true;
		Invoke("GameComplete" , 5f);
	}
	void GameComplete()
	{
		gpController.SendMessage("GameComplete");

	}

	void OnTriggerEnter(Collider col)
	{
		isParking = true;
		parkingImage.SetActive(true);
	}
	void OnTriggerExit()
	{
		isParking = false;
		parkingImage.SetActive(false);
	}
	
}
