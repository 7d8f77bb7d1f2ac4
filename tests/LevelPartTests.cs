/*
 * Exercises the gameplay scene's level parts by sending text commands through Run, which set
 * prefs, load scenes, move the input axis, fire trigger enters and exits, send messages and
 * advance time, and then asserting on object activity, transforms and component fields. Each test
 * starts from the fresh state that the SceneTest constructor sets up.
 */
using UnityEngine;
using Xunit;

public class LevelPartTests : SceneTest
{
	[Fact]
	public void CraneBaseTurnsWithTheStickWrapsBelowZeroAndSavesOnRelease ()
	{
		// Holding the axis at 1 for one second turns the base 60 degrees. The saved angle is still
		// 0 because it is only written once the stick is released.
		Run ("pref levelNo 3", "load GamePlay", "axis Horizontal 1", "wait 1");
		Transform craneBase = Obj ("ExcBase").transform;
		craneBaseControls crane = Get<craneBaseControls> ("Crane");
		Assert.Equal (60, craneBase.localEulerAngles.y, 3);
		Assert.Equal (0, crane.LastBaseAngle);
		Run ("axis Horizontal 0", "wait 0.02");
		Assert.Equal (60, crane.LastBaseAngle, 3);
		// Driving back for 1.02 seconds passes below zero, and the base is expected to land on
		// 359.99 rather than on a negative angle.
		Run ("axis Horizontal -1", "wait 1.02");
		Assert.Equal (359.99f, craneBase.localEulerAngles.y, 2);
	}

	[Fact]
	public void HookPicksAtThePileDropsAtTheRoofAndTwoLogsCompleteTheLevel ()
	{
		Run ("pref levelNo 3", "load GamePlay");
		// Each pass moves one log, and the loop index picks the matching groundLogs and
		// buildingLogs objects.
		for (int log = 0; log < 2; log++) {
			Run ("enter Hook LogPile", "wait 0.05");
			Assert.True (Active ("pickLogHelp"));
			Run ("send Hook pickLog", "exit Hook LogPile", "enter Hook Roof", "wait 0.05");
			Assert.True (Active ("hookLog") && Active ("dropLogHelp"));
			Assert.False (Active ("groundLogs" + log));
			Run ("send Hook dropLog", "exit Hook Roof");
			Assert.True (Active ("buildingLogs" + log));
			Assert.False (Active ("hookLog"));
		}
		// Completion is expected just over a second after the second drop, not at the moment of
		// the drop.
		Run ("wait 1.1");
		Assert.True (Active ("GameCompleteController"));
	}

	[Fact]
	public void MixerParkingFillsThenCementWaterAndMixCompleteTheLevel ()
	{
		Run ("pref levelNo 4", "load GamePlay", "enter MixerParking Mixer", "wait 1");
		Assert.True (Active ("parkingImage"));
		// The parking bar shows at 1 second and is replaced by the cement stage by 2.5 seconds.
		Run ("wait 1.5");
		Assert.True (Active ("cement") && Active ("mixerUI"));
		Assert.False (Active ("MixerParking") || Active ("parkingImage") || Active ("driveButtons"));
		Run ("wait 6");
		Assert.True (Active ("WaterHelp"));
		Run ("send MixerParking StartSecondAnim", "wait 6");
		Assert.True (Active ("water") && Active ("AnimHelp"));
		Assert.False (Active ("cement") || Active ("WaterHelp"));
		// At 4.9 seconds the mixer animator runs but the text is still hidden, and by 5.1 seconds
		// it reads "Well Done".
		Run ("send MixerParking StartAnimation", "wait 4.9");
		Assert.True (Get<Animator> ("mixerBack").enabled);
		Assert.False (Active ("GameCompleteText"));
		Run ("wait 0.2");
		Assert.Equal ("Well Done", Get<UnityEngine.UI.Text> ("GameCompleteText").text);
	}

	[Fact]
	public void LeavingTheParkingSpotHidesTheBarAndStopsIt ()
	{
		// Leaving before the bar finishes hides it, and no cement appears even 3 seconds later.
		Run ("pref levelNo 4", "load GamePlay", "enter MixerParking Mixer", "wait 1", "exit MixerParking Mixer");
		Assert.False (Active ("parkingImage"));
		Run ("wait 3");
		Assert.False (Active ("cement"));
	}

	[Fact]
	public void BucketTakesDirtFromADirtPileOnceAndThePileShrinks ()
	{
		Run ("load GamePlay", "enter ExcavatorHand Player");
		Assert.False (Active ("ExHandDirt"));
		// The pile is entered twice, yet the asserted scale (x/1.2, y/1.4 from 1) matches a single
		// shrink.
		Run ("enter ExcavatorHand DirtArea", "enter ExcavatorHand DirtArea");
		Assert.True (Active ("ExHandDirt"));
		Vector3 pile = Obj ("DirtArea").transform.localScale;
		Assert.Equal (1 / 1.2f, pile.x, 4);
		Assert.Equal (1 / 1.4f, pile.y, 4);
	}

	[Fact]
	public void CollShowsTheHintThenStonesOnTheFirstEntryOnlyAndColl1StonesAfterOneSecond ()
	{
		Run ("load GamePlay", "enter Coll Player", "enter Coll1 Player");
		Coll coll = Get<Coll> ("Coll");
		Coll1 coll1 = Get<Coll1> ("Coll1");
		Assert.True (coll.HelpText.activeSelf);
		// Coll's stones appear between 0.15 and 0.25 seconds after entry, and Coll1's appear
		// between 0.85 and 1.05 seconds.
		Run ("wait 0.15");
		Assert.False (coll.stone1.activeSelf);
		Run ("wait 0.1");
		Assert.True (coll.stone1.activeSelf && coll.stone2.activeSelf && coll.stone3.activeSelf);
		Run ("wait 0.6");
		Assert.False (coll1.stone1.activeSelf);
		Run ("wait 0.2");
		Assert.True (coll1.stone1.activeSelf && coll1.stone2.activeSelf && coll1.stone3.activeSelf);
		Run ("wait 0.5");
		Assert.False (coll.HelpText.activeSelf);
		Run ("enter Coll Player", "wait 0.1");
		Assert.False (coll.HelpText.activeSelf);
	}

	[Fact]
	public void LevelThreeHintsShowOnce ()
	{
		// With prefs kept across loads, the hint appears between 1.4 and 1.6 seconds, and after a
		// reload it stays hidden.
		Run ("pref levelNo 2", "load GamePlay", "wait 1.4");
		Assert.False (Active ("controlSwitch"));
		Run ("wait 0.2", "send Level2 enableDumpSandHelp");
		Assert.True (Active ("controlSwitch") && Active ("dumpSandHelp"));
		Run ("load GamePlay", "wait 1.6", "send Level2 enableDumpSandHelp");
		Assert.False (Active ("controlSwitch") || Active ("dumpSandHelp"));
	}

	[Fact]
	public void CamScriptSwitchesTheFollowCameraOffAndOn ()
	{
		Run ("load GamePlay", "send camScript disableCam");
		Assert.False (Get<CamSmoothFollow> ("MainCamera").enabled);
		Run ("send camScript enableCam");
		Assert.True (Get<CamSmoothFollow> ("MainCamera").enabled);
	}

	[Fact]
	public void TestScriptTurnsTwoDegreesASecondThenResetsToSetsAngle ()
	{
		Run ("load GamePlay", "wait 1");
		Transform turning = Obj ("testScript").transform;
		Assert.Equal (2, turning.eulerAngles.x, 1);
		Obj ("set").transform.eulerAngles = new Vector3 (30, 0, 0);
		// The asserted 31 is 30 plus the turning since the reset, at 2 degrees a second.
		Run ("wait 1.5");
		Assert.Equal (31, turning.eulerAngles.x, 1);
	}
}
