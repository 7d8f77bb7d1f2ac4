// Stand-in for the ad and store/social-link plug-in: no ad is shown and no link opened; each request
// logs one line naming what it would show or open.
using UnityEngine;

public class AdInitializer : MonoBehaviour {
	static void Would (string what) { Debug.Log ("AdInitializer: would " + what); }

	public static void ShowStartButtonPressAdd () { Would ("show the start ad"); }
	public static void ShowGameCompleteScreenAdd () { Would ("show the game-complete ad"); }
	public static void MoreAppsButtonPress () { Would ("open the more-apps page"); }
	public static void RateUsButtonPress () { Would ("open the rate-us page"); }
	public static void ShowCBMoreApps () { Would ("show the more-apps ad"); }
	public static void FBButtonClick () { Would ("open the Facebook page"); }
	public static void TwitterButtonClick () { Would ("open the Twitter page"); }
	public static void GPlusButtonClick () { Would ("open the Google+ page"); }

	void ShowGameCompleteScreenAddNonStatic () { ShowGameCompleteScreenAdd (); }
	void ShowGameFaillScreenAddNonStatic () { Would ("show the level-failed ad"); }
	void ShowBackToMainMenuScreenAddNonStatic () { Would ("show the back-to-menu ad"); }
}
