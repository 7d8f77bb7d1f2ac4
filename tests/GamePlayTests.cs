/*
 * Drives the GamePlay scene through the same text commands play/ reads, then checks objects,
 * texts, player prefs and the time scale. Each test saves levelNo, loads the scene, sends messages
 * to GamePlayController and advances scaled time with wait. Assertions placed just before and just
 * after a timed step pin down when that step happens. Run, Get, Obj, Active and Output come from
 * SceneTest.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : SceneTest
{
	static GamePlayController GP { get { return Get<GamePlayController> ("GamePlayController"); } }
	static string Message { get { return Get<Text> ("GameCompleteText").text; } }

	/// <summary>
	/// The saved levelNo picks the level the scene starts on; a second Play in one test rebuilds
	/// the whole scene.
	/// </summary>
	static void Play (int level, params string[] lines)
	{
		Run ("pref levelNo " + level, "load GamePlay");
		Run (lines);
	}

	[Fact]
	public void LevelStartPlacesTheSavedLevelsPiecesAndShowsTheHelpOnTheFirstRun ()
	{
		PlayerPrefs.SetInt ("levelNo", 1);
		Application.LoadLevel ("GamePlay");
		LevelInfo level = Get<LevelInfo> ("Level1");
		level.LevelTime = 100;
		level.ExcavatorInfo.transform.position = new Vector3 (1, 0, 0);
		level.TruckInfo.transform.position = new Vector3 (2, 0, 0);
		level.DirtAreaInfo.transform.position = new Vector3 (3, 0, 0);
		level.ExitPointInfo.transform.position = new Vector3 (4, 0, 0);
		// Starting from LevelTime 100, waiting 3.9 s leaves 96.1 on the clock; the load here is
		// called directly, so no extra frame is stepped.
		Run ("wait 3.9");
		Assert.True (Active ("Level1"));
		Assert.False (Active ("Level0") || Active ("Level2") || Active ("RaceHelp"));
		// A precision of 1 compares to one decimal place, which absorbs per-frame rounding in the
		// timer.
		Assert.Equal (96.1f, GP.GameTime.SetTime, 1);
		Assert.Equal (1, GP.Excavator.transform.position.x);
		Assert.Equal (2, GP.DirtTruck.transform.position.x);
		Assert.Equal (3, GP.DirtArea.transform.position.x);
		Assert.Equal (4, GP.ExitPoint.transform.position.x);
		Assert.Equal ("Level 1 objective", GP.ObjectiveText.text);
		Assert.Same (GP.DirtArea.transform, GP.ArrowHandler.Target);
		Assert.True (Active ("helpControllerObject"));
		// The race help is hidden at 3.9 s and shown at 4.1 s; without a saved ShowHelp pref, the
		// objective Dialog stays hidden.
		Run ("wait 0.2");
		Assert.True (Active ("RaceHelp"));
		Assert.False (Active ("Dialog"));
	}

	[Fact]
	public void LaterRunsShowTheObjectiveAfterTwoSecondsForFour ()
	{
		Run ("pref ShowHelp 1");
		// The load steps 1/60 s, so the Dialog is closed at about 1.92 s, open at 2.12 s, still
		// open at 5.92 s and closed at 6.12 s, along with the help object.
		Play (0, "wait 1.9");
		Assert.False (Active ("Dialog"));
		Run ("wait 0.2");
		Assert.True (Active ("Dialog") && Active ("closeBTN"));
		Run ("wait 3.8");
		Assert.True (Active ("Dialog"));
		Run ("wait 0.2");
		Assert.False (Active ("Dialog") || Active ("helpControllerObject"));
		Assert.True (Active ("helpBTN"));
	}

	[Fact]
	public void CraneLevelStartsAtItsMarkersWithTheFollowCameraOff ()
	{
		PlayerPrefs.SetInt ("levelNo", 3);
		Application.LoadLevel ("GamePlay");
		LevelsInfoNew level = Get<LevelsInfoNew> ("Level3");
		level.playerPosition.position = new Vector3 (5, 0, 0);
		level.CraneCamPosition.transform.position = new Vector3 (0, 9, 0);
		// After 0.9 s the crane stands at its marker's x = 5 and the camera at the marker's y = 9,
		// with the follow script off.
		Run ("wait 0.9");
		Assert.True (Active ("Crane"));
		Assert.Equal (5, Obj ("Crane").transform.position.x);
		Assert.Equal (9, Obj ("MainCamera").transform.position.y);
		Assert.False (Get<CamSmoothFollow> ("MainCamera").enabled || Active ("craneModeHelp"));
		// The crane help appears between 0.9 and 1.1 s.
		Run ("wait 0.2");
		Assert.True (Active ("craneModeHelp"));
	}

	[Fact]
	public void SwitchingToControllerModeFreezesTheVehiclesAndShowsTheJoystickHintOnce ()
	{
		// The first switch enters controller mode: both bodies freeze rotation, the label reads
		// "Drive Mode" and the switch sound plays.
		Play (2, "send GamePlayController ExcavatorMAndDriveMSwitch");
		Assert.True (GP.Excavator.GetComponent<Rigidbody> ().freezeRotation && GP.DirtTruck.GetComponent<Rigidbody> ().freezeRotation);
		Assert.Equal ("Drive Mode", Get<Text> ("ExcavatorModeSwitchLabel").text);
		Assert.True (Active ("joystickControls") && Active ("driveBTN") && GP.GameSounds.SwitchButtonAudioSource.isPlaying);
		Assert.False (Active ("DriveGearBox") || Active ("controllBTN"));
		// The joystick hint shows after about one second.
		Run ("wait 1.1");
		Assert.True (Active ("joystickControl"));
		// Hiding the hint and switching again returns to drive mode, with the multi-line label and
		// the gear box back.
		Run ("set joystickControl GameObject active false", "send GamePlayController ExcavatorMAndDriveMSwitch");
		Assert.False (GP.Excavator.GetComponent<Rigidbody> ().freezeRotation);
		Assert.Equal ("Lock\n&\nController Mode", Get<Text> ("ExcavatorModeSwitchLabel").text);
		Assert.True (Active ("DriveGearBox") && Active ("controllBTN"));
		Assert.False (Active ("joystickControls"));
		// After a reload the hint does not return, so its once-only state outlives the rebuilt
		// scene.
		Run ("load GamePlay", "send GamePlayController ExcavatorMAndDriveMSwitch", "wait 1.1");
		Assert.False (Active ("joystickControl"));
	}

	[Fact]
	public void LoadDirtTakesOnePressAtATimeAndSwitchesToTheUnloaderAfterTenSeconds ()
	{
		// The second press at 5 s is ignored: the timer still reads 5 instead of restarting at 0.
		Play (0, "send GamePlayController LoadDirt", "wait 5", "send GamePlayController LoadDirt");
		Animator excavator = Get<Animator> ("ExcavatorBody");
		Assert.True (excavator.GetBool ("DirLoad"));
		Assert.Equal (5, GP.time, 1);
		// At 9.9 s after the first press the Loader is still up; by 10.1 s digging has stopped,
		// the Unloader shows and CurrentCar has gone from 1 to 0.
		Run ("wait 4.9");
		Assert.True (Active ("Loader"));
		Run ("wait 0.2");
		Assert.False (excavator.GetBool ("DirLoad") || Active ("Loader") || Active ("LoadDirButton"));
		Assert.True (Active ("Unloader"));
		Assert.Equal (0, GP.MainCarSScript.CurrentCar);
	}

	[Fact]
	public void UnloadingTheDumpTruckEmptiesItForTwelveSeconds ()
	{
		// The Unloader is switched on by hand first; EmptyTruck holds at 11.9 s and has cleared by
		// 12.1 s.
		Play (0, "set Unloader GameObject active true", "send GamePlayController UnloadDumbTruck", "wait 11.9");
		Animator truck = Get<Animator> ("DumTruckBody");
		Assert.True (truck.GetBool ("EmptyTruck") && Active ("Unloader"));
		Run ("wait 0.2");
		Assert.False (truck.GetBool ("EmptyTruck") || Active ("Unloader"));
	}

	[Fact]
	public void ControlShiftsToTheTruckBehindABlackout ()
	{
		// Straight away the blackout shows, the arm slider reads 1 and the camera follows the
		// truck; the swap finishes within 1.1 s.
		Play (0, "set arrows0 GameObject active true", "send GamePlayController controlShiftOnTruck");
		Assert.True (Active ("blackout"));
		Assert.Equal (1, GP.ExcavatorArmSlider.value);
		Assert.Same (GP.DirtTruck.transform, GP.mSmoothFollow.target);
		Run ("wait 1.1");
		// Destroyed objects compare equal to null, so this checks that the excavator and the
		// camera pivot were destroyed.
		Assert.True (GP.Excavator == null && GP.camPivot == null);
		Assert.False (Active ("arrows0") || Active ("blackout") || Active ("driveBTN"));
		Assert.True (Active ("controllBTN") && GP.isDriveModeEnabled && GP.isTruckDriveModeEnabled);
		Assert.Same (GP.ExitPoint.transform, GP.ArrowHandler.Target);
		// The camera sits 10 units behind the truck in z, matching CamSmoothFollow's (0, 5, -10)
		// offset applied at once.
		Assert.Equal (-10, Obj ("MainCamera").transform.position.z - GP.DirtTruck.transform.position.z);
	}

	[Fact]
	public void UnloadingARaisedBedWithAllDigsDoneWinsAndUnlocksTheNextLevel ()
	{
		// A slider value of 0.7 counts as a raised bed; winning level 0 raises levelLockFrom from
		// 1 to 2.
		Play (0, "pref levelLockFrom 1", "send GamePlayController controlShiftOnTruck", "wait 1.1",
			"set ExcavatorTruckSlider Slider value 0.7", "send GamePlayController dirtTruckUnload", "wait 1.1");
		Assert.Equal ("Well Done", Message);
		Run ("wait 1");
		Assert.True (Active ("GameCompleteController"));
		// One second after "Well Done", the completion screen is up and the game is paused.
		Assert.True (Time.timeScale < 0.001f);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelLockFrom"));
	}

	[Fact]
	public void UnloadingWithDigsLeftFailsTheLevel ()
	{
		// With two digs left, the message carries a leading space and the dig count.
		Play (0, "set Level0 LevelInfo NOOFDIGING 2", "set ExcavatorTruckSlider Slider value 0.7",
			"send GamePlayController dirtTruckUnload", "wait 1.1");
		Assert.Equal (" Load 2 More Time", Message);
		// The message turns to "Level Failed" by 7.1 s, and the game-over screen shows between 7.1
		// and 10.1 s.
		Run ("wait 6");
		Assert.Equal ("Level Failed", Message);
		Assert.False (Active ("GameOverController"));
		Run ("wait 3");
		Assert.True (Active ("GameOverController"));
	}

	[Fact]
	public void JustDiggingCompletesWithAllDigsDoneElseTellsTheDigsLeft ()
	{
		// One dig left gives a message that is hidden again 4 s later; zero left gives "Well
		// Done".
		Play (0, "set Level0 LevelInfo JustDiging true", "set Level0 LevelInfo NOOFDIGING 1", "send GamePlayController JustDigging", "wait 1.1");
		Assert.Equal (" Load 1 More Time", Message);
		Run ("wait 4");
		Assert.False (Active ("GameCompleteText"));
		Run ("set Level0 LevelInfo NOOFDIGING 0", "send GamePlayController JustDigging", "wait 1.1");
		Assert.Equal ("Well Done", Message);
	}

	[Fact]
	public void TippingALoadedBedInControllerModeFailsTheLevel ()
	{
		// A slider value of 0.9 in controller mode, with dirt in the truck, swaps TruckDirt for
		// TruckUnloadDirt within 0.1 s.
		Play (0, "send GamePlayController ExcavatorMAndDriveMSwitch", "set TruckDirt GameObject active true",
			"set ExcavatorTruckSlider Slider value 0.9", "wait 0.1");
		Assert.False (Active ("TruckDirt"));
		Assert.True (Active ("TruckUnloadDirt"));
		Run ("wait 1");
		Assert.Equal ("Level Failed", Message);
	}

	[Fact]
	public void DirtDroppedFromTheBucketIsCountedAsWasted ()
	{
		// The bucket entering DirtArea fills the hand; setting the HasHandDropedDown pref then
		// empties it.
		Play (0, "send GamePlayController ExcavatorMAndDriveMSwitch", "enter ExcavatorHand DirtArea", "wait 0.1");
		Assert.True (Active ("ExHandDirt"));
		Run ("pref HasHandDropedDown 1", "wait 0.1");
		Assert.False (Active ("ExHandDirt"));
		Assert.StartsWith ("You Throwed Away Rocks!!", Message);
	}

	[Fact]
	public void TimesUpOnceWhenTheClockRunsOut ()
	{
		// With 0.5 s left, nothing shows at 0.45 s; by 0.65 s "Time's Up" shows.
		Play (0, "set GameTime Timer SetTime 0.5", "wait 0.45");
		Assert.False (Active ("GameCompleteText"));
		string output = Output ("wait 0.2");
		Assert.Equal ("Time's Up", Message);
		// The failed-level ad is logged once over several frames, so time-up fires only once.
		Assert.Single (Regex.Matches (output, "level-failed ad"));
		Run ("wait 3");
		Assert.True (Active ("TimesUpController"));
	}

	[Fact]
	public void TimesUpNeverFiresAfterGameOver ()
	{
		// After GameOver, a clock at 0 leaves the "Level Failed" message in place.
		Play (0, "send GamePlayController GameOver", "set GameTime Timer SetTime 0", "wait 0.1");
		Assert.Equal ("Level Failed", Message);
	}

	[Fact]
	public void CameraButtonCyclesTheExcavatorsAndTheTrucksCameras ()
	{
		Play (0);
		string seen = "";
		for (int click = 0; click < 4; click++) {
			Run ("send GamePlayController CameraClick");
			seen += Active ("ExCamera1") ? "1" : Active ("ExCamera2") ? "2" : Active ("ExCamera3") ? "3" : "-";
		}
		Run ("set GamePlayController GamePlayController isTruckDriveModeEnabled true");
		for (int click = 0; click < 4; click++) {
			Run ("send GamePlayController CameraClick");
			seen += Active ("TruckCamera1") ? "1" : Active ("TruckCamera2") ? "2" : Active ("TruckCamera3") ? "3" : "-";
		}
		// Each cycle ends with no camera active: the excavator's cameras go 1, 3, 2, none, and the
		// truck's go 1, 2, 3, none.
		Assert.Equal ("132-123-", seen);
	}

	[Fact]
	public void PauseResumeRestartNextAndHome ()
	{
		Play (0, "send GamePlayController PauseClick");
		// Pausing drops the time scale to about zero, and resuming restores 1.
		Assert.True (Active ("PauseController") && Time.timeScale < 0.001f);
		Run ("send GamePlayController ResumeClick");
		Assert.False (Active ("PauseController"));
		Assert.Equal (1, Time.timeScale);
		GamePlayController before = GP;
		// Restart builds a new controller and resets the time scale; Next then raises levelNo from
		// 0 to 1.
		Run ("send GamePlayController PauseClick", "send GamePlayController RestartClick", "wait 0.1");
		Assert.NotSame (before, GP);
		Assert.True (Active ("Level0") && Time.timeScale == 1);
		Run ("send GamePlayController NextClick", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("levelNo"));
		Assert.True (Active ("Level1"));
		Assert.False (Active ("Level0"));
		Assert.Contains ("would show the back-to-menu ad", Output ("send GamePlayController HomeClick"));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void NextStopsAtTheLastLevel ()
	{
		// Level 9 is the last of the ten, so Next leaves levelNo at 9.
		Play (9, "send GamePlayController NextClick", "wait 0.1");
		Assert.Equal (9, PlayerPrefs.GetInt ("levelNo"));
		Assert.True (Active ("Level9"));
	}

	[Fact]
	public void GuidanceArrowFacesTheDestinationOrTheDummy ()
	{
		Play (0, "send GamePlayController DestinationSetter", "send GamePlayController DummySetter", "wait 0.1");
		LevelInfo level = Get<LevelInfo> ("Level0");
		Assert.Same (level.Dummy.transform, GP.ArrowHandler.Target);
		level.Destination.transform.position = new Vector3 (10, 0, 0);
		// With the arrow at the origin and the destination at (10, 0, 0), LookAt's yaw is
		// atan2(10, 0) = 90 degrees.
		Run ("send GamePlayController DeactiveDummy", "wait 0.1");
		Assert.Same (level.Destination.transform, GP.ArrowHandler.Target);
		Assert.Equal (90, GP.ArrowHandler.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void BedTiltAndLeverFollowTheSliderInControllerModeOnly ()
	{
		// In drive mode the slider leaves the bed at 0; after the switch, 0.25 × 60 gives a
		// 15-degree tilt.
		Play (0, "set GamePlayController GamePlayController MaxExcavatorTruckAngle 60", "set ExcavatorTruckSlider Slider value 0.25", "wait 0.1");
		Assert.Equal (0, GP.ExcavatorTruck.transform.eulerAngles.x);
		Run ("send GamePlayController ExcavatorMAndDriveMSwitch", "wait 0.1");
		Assert.Equal (15, GP.ExcavatorTruck.transform.eulerAngles.x, 3);
		Assert.Equal (0.5f, GP.ExcavatorTruckLIVER.localScale.y, 3);
	}

	[Fact]
	public void HintsShowAndTheExcavatorGearBoxHintOnlyOnce ()
	{
		Play (0, "send GamePlayController ShowHelpForExGearBox", "send GamePlayController ShowHelpForTruckGearBox",
			"send GamePlayController ShowHelpForAboutDirt", "send GamePlayController ShowHelpForExcavatorModeSwitch");
		Assert.True (Active ("ExGearBoxHelp") && Active ("TruckGearBoxHelp") && Active ("AboutDirtHelp") && Active ("ExcavatorModeSwitchHelp"));
		// After a reload the excavator gear-box hint stays hidden, so its once-only state survives
		// the new scene.
		Run ("load GamePlay", "send GamePlayController ShowHelpForExGearBox");
		Assert.False (Active ("ExGearBoxHelp"));
	}

	[Fact]
	public void MixerAnimatorsStartAndAnimHandlerBringsTheNewTruck ()
	{
		Play (4, "send GamePlayController PlayMixerAnim", "send GamePlayController PlayMixAnim");
		Assert.True (Get<Animator> ("backOfMixer").enabled && Get<Animator> ("backMixer").enabled);
		Get<LevelInfo> ("Level4").AnimPosition.transform.position = new Vector3 (7, 0, 0);
		// AnimHandler moves newTruck to AnimPosition's x = 7, activates it and makes the camera
		// follow it.
		Run ("send GamePlayController AnimHandler");
		Assert.True (Active ("newTruck"));
		Assert.Equal (7, GP.newTruck.transform.position.x);
		Assert.Same (GP.newTruck.transform, GP.mSmoothFollow.target);
	}

	[Fact]
	public void AngleButtonsStepByATenthOfTwoWithinFortyFive ()
	{
		// These four presses end at -44.4; xyz2 and xyz3 together lower the value by another 0.4.
		Play (0, "send GamePlayController xyz", "send GamePlayController abc", "send GamePlayController abc2", "send GamePlayController abc3");
		Assert.Equal (-44.4f, GP.valueofangletoRight, 3);
		Run ("send GamePlayController xyz2", "send GamePlayController xyz3");
		Assert.Equal (-44.8f, GP.valueofangletoRight, 3);
		// Two abc presses take 44.9 to 45.1, so a value just under 45 may step past it.
		Run ("set GamePlayController GamePlayController valueofangletoRight 44.9", "send GamePlayController abc", "send GamePlayController abc");
		Assert.Equal (45.1f, GP.valueofangletoRight, 3);
	}

	[Fact]
	public void ALevelIsUnlockedOnlyFromTheHighestUnlockedOneAndNeverPastTen ()
	{
		// Finishing level 1 below the unlocked level 3 leaves levelLockFrom at 3; finishing level
		// 9 leaves 10 unchanged.
		Play (1, "pref levelLockFrom 3", "send GamePlayController GameCompletedDone");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelLockFrom"));
		Play (9, "pref levelLockFrom 10", "send GamePlayController GameCompletedDone");
		Assert.Equal (10, PlayerPrefs.GetInt ("levelLockFrom"));
	}

	[Fact]
	public void TheTrucksUnloadCountsAsAWinOnlyOnce ()
	{
		Play (0, "set ExcavatorTruckSlider Slider value 0.7");
		// Two unloads in the same frame log GameCompleted once.
		string output = Output ("send GamePlayController dirtTruckUnload", "send GamePlayController dirtTruckUnload", "wait 1.1");
		Assert.Single (Regex.Matches (output, "GameCompleted"));
	}

	[Fact]
	public void ControllerHandlerServesTheTruckTheCraneAndTheFirstLevels ()
	{
		// On crane level 3, ControllerHandler shows the crane's joystick and UI instead of the
		// truck's controls.
		Play (3, "send GamePlayController ControllerHandler true");
		Assert.True (Active ("craneJoystickControls") && Active ("craneUI"));
		Assert.False (Active ("joystickControls") || Active ("DriveGearBox"));
		Play (0, "send GamePlayController ControllerHandler true");
		Assert.True (Active ("joystickControls"));
		Assert.False (Active ("craneJoystickControls"));
		// With truck drive mode on, the truck gear box and its help appear within 1.1 s.
		Run ("set GamePlayController GamePlayController isTruckDriveModeEnabled true", "send GamePlayController ControllerHandler true", "wait 1.1");
		Assert.True (Active ("TruckGearBox") && Active ("TruckGearBoxHelp"));
	}
}
