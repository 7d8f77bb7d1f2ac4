/*
 * Runs the main menu: on start it hides the rate-us dialogue, reopens it on some visits counted by
 * the shared MainMenuDisplayCount, and its public handlers pass button presses to AdInitializer or
 * load other scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuButtons : MonoBehaviour {
	
	public GameObject RateusDialogue;

	void Start()  { 
		if(RateusDialogue == null) {
			RateusDialogue = GameObject.Find("RateUsDialogue");
		}

		// Hiding it first keeps the dialogue closed on visits that do not qualify.
		CloseRateUs ();

		// The count before this visit decides: 0 and 2 skip the dialogue, while 1, 3, 6 and other
		// multiples of 3 show it.
		bool showRateUs = false;
		if(MASHApplication.MainMenuDisplayCount > 0) {
			if(MASHApplication.MainMenuDisplayCount == 1) {
				showRateUs = true;
			}
			else if(MASHApplication.MainMenuDisplayCount % 3 == 0) {
				showRateUs = true;
			}
		}

		if (showRateUs && RateusDialogue != null) {
			RateusDialogue.SetActive (true);
		}
		// Incremented only after the check, so the first visit sees 0.
		MASHApplication.MainMenuDisplayCount++;
	}

    public void ShowGameCompleteAd()
    {
        AdInitializer.ShowGameCompleteScreenAdd();
    }
	
	public void StoreButtonPressed() {
		PlayerPrefs.SetString("StoreBackScene", "MainMenu");
		MASHApplication.LoadLevel ("Store");
	}
	
	public void ProductsPurchaseButtonPressed() {
		PlayerPrefs.SetString("ProductBackScene", "MainMenu");
		MASHApplication.LoadLevel ("ProductPurchase");
	}
	
	public void StartButtonPressed() {
		AdInitializer.ShowStartButtonPressAdd ();
		Application.LoadLevel("LevelSelection");
	}
	
	
	/// <summary>
	/// Returns without effect when the dialogue was neither assigned nor found.
	/// </summary>
	public void CloseRateUs() {
		if(RateusDialogue == null) {
			return;
		}
		
		RateusDialogue.SetActive (false);
	}
	
	public void MoreAppsButtonClick() {
		AdInitializer.MoreAppsButtonPress ();
	}
	
	public void RateUsButtonClick() {
		AdInitializer.RateUsButtonPress ();
	}
	
	public void MoreAppsCBButtonClick() {
		AdInitializer.ShowCBMoreApps ();
	}
	
	public void FBButtonClick() {
		AdInitializer.FBButtonClick ();
	}
	
	public void TwitterButtonClick() {
		AdInitializer.TwitterButtonClick ();
	}
	
	public void GPlusButtonClick() {
		AdInitializer.GPlusButtonClick ();
	}
	
	void Update () {
	
	}
}
