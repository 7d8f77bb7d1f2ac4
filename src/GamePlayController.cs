/*
 * Runs one gameplay scene for a level-based excavator and dump truck game. Start reads the stored
 * level number, turns on the matching level object and moves the shared vehicles and markers to
 * that level's positions. Update then watches the timer, drives the truck bed from a slider and
 * keeps the guide arrow aimed at a target. UI buttons and Invoke chains move play through a set
 * order: digging, loading the truck, switching control to the truck, and unloading. A completed,
 * failed or timed-out level ends with a short message, then a result panel, with time slowed
 * nearly to a stop. Most steps are joined by Invoke delays measured in scaled game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayController : MonoBehaviour
{

	public GameObject helpBTN; 
	public GameObject closeBTN; 

	public GameObject 		        excavatorVehicle;
	/// <summary>
	/// Indexed by GameConstants.LevelNo, the same index used for Levels. InitLevels and
	/// ControllerHandler read the entry for the current level.
	/// </summary>
	public LevelsInfoNew[]          levelsInfo;
	public GameObject[] 			arrows; 
	public GameObject       		craneModeHelp;
	public GameObject       		craneControlsHelp;
	public GameObject      			backOfMixer;
 	public GameObject       		backMixer;
	public GameObject       		camPivot;                                 // Camera for Body 
	public GameObject       		ExcavatorBody;
	public GameObject       		blackout;
	public GameObject              	DumTruckBody;
	/// <summary>
	/// Reset to 0 by LoadDirt and UnloadDumbTruck. Update adds Time.deltaTime while the excavator's
	/// "DirLoad" animator bool is true, so it counts scaled seconds since loading began.
	/// </summary>
	public float					time;
	public GameObject               LoadDirButton;
	public GameObject               Loader;
	public GameObject               Unloader;
	public GameObject               ExHandDirt;
	public GameObject               DirtArea;
	public GameObject               TruckDirt;
	public GameObject               TruckUnloadDirt;
	/// <summary>
	/// While true, Update calls Dummy every frame, which keeps re-aiming the arrow at the level's
	/// Dummy marker.
	/// </summary>
	public bool                     Dumm;
	/// <summary>
	/// While true, Update calls Dest every frame. Dest runs before Dummy, so when both flags are
	/// true the Dummy target is the one that stays for that frame.
	/// </summary>
	public bool                     Desti;
	public GameObject          		ExcavatorHand;
	public float                    MaxExcavatorHandAngle;
    public float                    MinExcavatorHandAngle;
	public Slider             		ExcavatorHandSlider;	
	public Transform           		ExcavatorHandLIVER;
	public GameObject               ExCamera1;
	public GameObject               ExCamera2;
	public GameObject               ExCamera3;
	public GameObject               TruckCamera1;
	public GameObject               TruckCamera2;
	public GameObject               TruckCamera3;
	public GameObject               controllBTN;                                  // Excavator control button
	public GameObject               driveBTN;                                     // drive car button
	public GameObject          		ExcavatorArm;  
	public float                    MinExcavatorArmAngle;
	public float                    MaxExcavatorArmAngle;
	public Slider             		ExcavatorArmSlider;	
	public Transform           		ExcavatorArmLIVER;   
	public GameObject               Loading;       
	public GameObject          		ExcavatorFullArm;
	public float                    MinExcavatorFullArm; 
	public float                    MaxExcavatorFullArmAngle;
	public Slider             		ExcavatorFullArmSlider;	
	public Transform           		ExcavatorFullArmLIVER;  
	public GameObject               ExcavatorGearBox;
	public GameObject          		TruckGearBox;
	public GameObject          		DriveGearBox;
	public GameObject 				joystickControls;
	public GameObject 				craneJoystickControls;
	public GameObject 				craneUI;
	public GameObject          		ExcavatorBase;
	public float                    MinExcavatorBaseAngle;
	public float                    MaxExcavatorBaseAngle;
	public Slider             		ExcavatorBaseSlider;	
	public Transform           		ExcavatorBaseLIVER;	
	public GameObject          		ExcavatorTruck;  
	public float                    MinExcavatorTruckAngle;
	public float                    MaxExcavatorTruckAngle;
	public Slider             		ExcavatorTruckSlider;	
	public Transform           		ExcavatorTruckLIVER;
	public GameObject               Excavator;
	public GameObject               DirtTruck;
	public GameObject               ExitPoint;                              // Exit Park
	public  GameObject          	ExcavatorModeSwitch;
	/// <summary>
	/// True means drive mode. False means controller mode, where Update zeroes the excavator's
	/// velocity and applies ExcavatorTruckSlider to the truck bed.
	/// </summary>
	public bool                     isDriveModeEnabled = true;
	public bool                     onlyOnce;                          
	public GameObject               GameCompleteText;
	/// <summary>
	/// Set true by ResetEvcavator once control passes to the truck. After that, CameraClick cycles
	/// the truck cameras and ControllerHandler toggles TruckGearBox instead of the excavator or
	/// crane controls.
	/// </summary>
	public bool                     isTruckDriveModeEnabled;
	public GameObject[]             Levels;
	public Camera          		    MainCamera;
	public GameObject               mainCam;                                 // dont Touch
	/// <summary>
	/// Holds the one level object that InitLevels activated. currentlevelStatus is its LevelInfo
	/// component, and the later methods read level markers and counts from it.
	/// </summary>
	[HideInInspector]
	public GameObject               currentlevelInfo;
	public GameObject        		helpControllerObject;
	public GameObject        		Arrow;
	public GameObject               PauseController;                        // Controller for pause, it holds all pause stuff
	public GameObject               GameCompleteController;                 // Controller for complete, it holds all complete stuff
	public GameObject               GameOverController;                     // Controller for game over,it holds all gameover stuff
	public GameObject               TimesUpController;                      // Controller for TimesUp,it holds all TimesUp stuff
	public GameObject               ObjectiveController;  
	public GameObject               Dialog;                                
	public Text                     ObjectiveText;
	public bool                     isGameOver = false;
	public LevelInfo                currentlevelStatus;
	public HelpController    		helpController;
	public ArrowController   		ArrowHandler;
	public CarMain           		MainCarSScript;
	public Timer             		GameTime;
	public SoundController          GameSounds;
	public GameObject        		newTruck;
	public GameObject 				cmaincam; 		
	public GameObject               ADInterstitial;
	public CamSmoothFollow			mSmoothFollow;

	// Tow Truck For Drive Controlls Start
	public GameObject        		swithBTN;
	public GameObject 				towTruckCamra1; 
	public GameObject 				towTruckCamra2; 
	public GameObject 				towTruckCamra3; 
	// Tow Truck For Drive Controlls End
	public GameObject 				cam;
	// For Unnessary Self Loaded Done
	public bool 					isCalledOnce;
	/// <summary>
	/// Lets ExcavatorMAndDriveMSwitch check the joystick help only on its first call in this scene.
	/// The "JoyStickHelp" pref then keeps that help from showing again in later sessions.
	/// </summary>
	public bool myNewFlag = true;
	/// <summary>
	/// Set before the delayed GameComplete runs, so a second unload in the same second cannot
	/// schedule completion or failure again.
	/// </summary>
	public bool isCompleted;
	/// <summary>
	/// Position in the four-step camera cycle (0 to 3) used by CameraClick. DefualtValues and
	/// controlShiftOnTruck reset it to 0 whenever they turn every extra camera off.
	/// </summary>
	public int cameraCount;
	/// <summary>
	/// Kept between -45 and 45 by abc/xyz and their numbered copies. valueofangletoLeft is kept
	/// between 0 and 90 by abc1 and xyz1.
	/// </summary>
	public float valueofangletoRight = -45F ;
	public float valueofangletoLeft;

	public void Start ()
	{
		// Must run before InitLevels, because InitLevels picks the level to activate by comparing
		// each index with GameConstants.LevelNo.
		GameConstants.LevelNo = PlayerPrefs.GetInt ("levelNo");
		Loading.SetActive (false);
		InitLevels ();
		// Runs after InitLevels because its ControllerHandler call reads levelsInfo for the level
		// that was just chosen.
		DefualtValues ();
	}
	//defualt
	public void DefualtValues ()
	{
		// The guide arrow starts on the dig site. ResetEvcavator later moves it to ExitPoint, and
		// Dest or Dummy can override it every frame.
		ArrowHandler.Target = DirtArea.transform;
		cameraCount = 0;
	    isGameOver = false;
	    ExCamera1.SetActive (false);
		ExCamera2.SetActive (false);
		ExCamera3.SetActive (false);

		TruckCamera1.SetActive (false);
		TruckCamera2.SetActive (false);
		TruckCamera3.SetActive (false);

		GameCompleteText.SetActive (false);
		TruckGearBox.SetActive (false);
		ControllerHandler (false);
		ExHandDirt.SetActive (false);
		TruckDirt.SetActive (false);
		TruckUnloadDirt.SetActive (false);
		Loader.SetActive (true);
		Unloader.SetActive (false);
		PauseController.SetActive (false);	
		GameCompleteController.SetActive (false); 
		GameOverController.SetActive (false);
		TimesUpController.SetActive (false);
		ObjectiveController.SetActive (false);

		// "ShowHelp" stays 0 until the first level ends; GameComplete, GameOver and TimesUp all
		// set it to 1. Until then the help object is shown and race help appears after 4 seconds;
		// otherwise only the objective is shown, after 2 seconds.
		if (PlayerPrefs.GetInt ("ShowHelp") == 0) {
			helpControllerObject.SetActive (true);
			Invoke("ShowHelpForRace", 4f);			
		} 
		else {
			Invoke ("ShowObjective", 2f);
		}
	}

	public void FirstTimeShowObjective ()
	{
		Invoke ("ShowObjective", 2f);
	}

 	/// <summary>
 	/// Shows the objective dialog and swaps the help button for the close button. ShowObjectiveOut
 	/// hides the dialog again after 4 seconds unless it is called sooner.
 	/// </summary>
 	public void ShowObjective ()
	{		
		closeBTN.SetActive(true);
		helpBTN.SetActive(false);
		ObjectiveController.SetActive(true);
		Dialog.SetActive(true);
		Invoke ("ShowObjectiveOut", 4f);
	}

	public void ExitSmoot ()
	{
		mSmoothFollow.target = null;
	}

	public void ShowObjectiveOut ()
	{	
		helpBTN.SetActive(true);	
		closeBTN.SetActive(false);
		Dialog.SetActive (false);
		// Cancels a pending timed call, so closing the dialog early does not leave a second hide
		// still scheduled.
		CancelInvoke("ShowObjectiveOut");
	}

	public void ShowHelpForRace ()
	{
		helpController.RaceHelp.SetActive  (true);
	}
	//ShowHelpForExcavatorModeSwitch
	public void ShowHelpForExcavatorModeSwitch ()
	{
			helpController.ExcavatorModeSwitchHelp.SetActive (true);		
	}

	public void ShowHelpForExGearBox ()
	{
		// The pref is set right after the help is shown, so this gear box help appears once across
		// all sessions.
		if (PlayerPrefs.GetInt ("ShowHelpForExGearBox") == 0) {
			helpController.ExGearBoxHelp.SetActive (true);		
			PlayerPrefs.SetInt ("ShowHelpForExGearBox", 1);
		}
	}

	public void ShowHelpForTruckGearBox ()
	{
		helpController.TruckGearBoxHelp.SetActive (true);
	}

	public void ShowHelpForAboutDirt ()
	{
		helpController.AboutDirtHelp.SetActive (true);
	}

 	/// <summary>
 	/// Walks every entry in Levels, activating only the one whose index equals LevelNo and
 	/// deactivating all the others. If LevelNo is outside the array, every level ends up inactive
 	/// and currentlevelStatus keeps its prior value.
 	/// </summary>
 	public void InitLevels ()
	{
		int i = 0;
	   while (i<Levels.Length)
       {
 			if (i == GameConstants.LevelNo)
			{
 				Levels [i].SetActive (true);	
				currentlevelInfo = Levels [i];
				currentlevelStatus = currentlevelInfo.GetComponent<LevelInfo> ();
				// Update treats SetTime at or below zero as time up, so each level's limit comes
				// from its LevelInfo.
				GameTime.SetTime = currentlevelStatus.LevelTime;
				MainCamera.SendMessage ("setCamTarget");
				// From level index 3 up, the level's own player object is placed at its
				// playerPosition. Below 3, the shared Excavator, DirtTruck, DirtArea and ExitPoint
				// are moved to that level's markers instead.
				if (GameConstants.LevelNo >= 3) {
						Levels [i].SetActive (true);	
						currentlevelInfo = Levels [i];
						currentlevelStatus = currentlevelInfo.GetComponent<LevelInfo> ();
						GameTime.SetTime = currentlevelStatus.LevelTime;
						levelsInfo [i].levelPlayer.SetActive (true);
						levelsInfo [i].levelPlayer.transform.position = levelsInfo [i].playerPosition.position;
						levelsInfo [i].levelPlayer.transform.rotation = levelsInfo [i].playerPosition.rotation;
						MainCamera.SendMessage ("setCamTarget");

						// On crane levels the camera stops following and is fixed at the level's
						// CraneCamPosition. Crane mode help appears 1 second later.
						if (levelsInfo [i].isCraneLoadLevel) {
							craneUI.SetActive (true);
							DriveGearBox.SetActive (false);
							Debug.LogError ("Smooth Follow Disabling");
							mainCam.GetComponent<CamSmoothFollow> ().enabled = false;
							mainCam.transform.position =levelsInfo [i].CraneCamPosition.transform.position;
							mainCam.transform.rotation =levelsInfo [i].CraneCamPosition.transform.rotation;

							Invoke ("ShowCraneModeHelp", 1f);
						}
				} else {
						Levels [i].SetActive (true);	
						currentlevelInfo = Levels [i];
						currentlevelStatus = currentlevelInfo.GetComponent<LevelInfo> ();
						GameTime.SetTime = currentlevelStatus.LevelTime;
						Excavator.transform.position = currentlevelStatus.ExcavatorInfo.transform.position;
						Excavator.transform.rotation = currentlevelStatus.ExcavatorInfo.transform.rotation;
						DirtTruck.transform.position = currentlevelStatus.TruckInfo.transform.position;
						DirtTruck.transform.rotation = currentlevelStatus.TruckInfo.transform.rotation;
						DirtArea.transform.position = currentlevelStatus.DirtAreaInfo.transform.position;
						DirtArea.transform.rotation = currentlevelStatus.DirtAreaInfo.transform.rotation;
						ExitPoint.transform.position = currentlevelStatus.ExitPointInfo.transform.position;
						ExitPoint.transform.rotation = currentlevelStatus.ExitPointInfo.transform.rotation;
						ObjectiveText.text = currentlevelStatus.LevelObjectiveText.text;
				}

				ObjectiveText.text = currentlevelStatus.LevelObjectiveText.text;
			}
			else 
			{
				Levels [i].SetActive (false);
			}
			i++;
		}
	}
	 
	public void ShowCraneModeHelp ()
	{
		craneModeHelp.SetActive (true);
	}
	/// <summary>
	/// Flips between drive and controller mode. Drive mode unfreezes vehicle rotation, hides the
	/// controls and shows controllBTN. Controller mode freezes rotation, shows driveBTN and enables
	/// the controls through ControllerHandler.
	/// </summary>
	public void ExcavatorMAndDriveMSwitch ()
	{
		GameSounds.SwitchButtonAudioSource.Play ();
		helpController.ExcavatorModeSwitchHelp.SetActive (false);
		helpController.craneMod.SetActive  (false);
		isDriveModeEnabled = !isDriveModeEnabled;
		if (isDriveModeEnabled) {
			controllBTN.SetActive (true);
			driveBTN.SetActive (false);
			DirtTruck.GetComponent<Rigidbody>().freezeRotation = false;
			// Excavator is checked because ResetEvcavator destroys it; after that only the truck
			// side is updated.
			if (Excavator) {
				Excavator.GetComponent<Rigidbody>().freezeRotation = false;
				ExcavatorModeSwitch.transform.GetChild (0).GetComponent<Text>().text = "Lock\n&\nController Mode";
			}	
			ControllerHandler (false);		
		} else {
			controllBTN.SetActive (false);
			driveBTN.SetActive (true);
			DirtTruck.GetComponent<Rigidbody> ().freezeRotation = true;
				if (Excavator) {
					Excavator.GetComponent<Rigidbody>().freezeRotation = true;
					ExcavatorModeSwitch.transform.GetChild (0).GetComponent<Text>().text = "Drive Mode";
				}
			ControllerHandler (true);		
		}

		if (myNewFlag) {
			        myNewFlag = false;
			if (PlayerPrefs.GetInt ("JoyStickHelp", 0) == 0) {
				PlayerPrefs.SetInt ("JoyStickHelp", 1);
				Invoke ("JoystickControlHelpStart", 1f);
			}
		}
	}

	public void JoystickControlHelpStart()
	{
		// Sends the message to the active level object, which must have a receiver named
		// enableJoystickControlHelp.
		Levels [GameConstants.LevelNo].SendMessage ("enableJoystickControlHelp");
	}

	public void ControllerHandler (bool isEnabling)
	{
		// DriveGearBox is always the opposite of the controls being enabled.
		DriveGearBox.SetActive (!isEnabling);	
		// In truck mode, TruckGearBox follows isEnabling. The "DumpSandHelp" pref shows the truck
		// gear box help only on the first call ever, whether that call enables or disables.
		if (isTruckDriveModeEnabled) {
			TruckGearBox.SetActive (isEnabling);
			if (PlayerPrefs.GetInt ("DumpSandHelp",0)== 0) {
				PlayerPrefs.SetInt ("DumpSandHelp", 1);		
				Invoke ("ShowHelpForTruckGearBox", 1f);
			}
		} else {
			 // Crane levels toggle the crane joystick and crane UI. joystickControls is toggled
			 // only when the current levelsInfo entry is null; a non-null entry that is not a
			 // crane level changes nothing here.
			 if(levelsInfo [GameConstants.LevelNo]!=null)
			   {
					if (levelsInfo [GameConstants.LevelNo].isCraneLoadLevel) {
						craneJoystickControls.SetActive (isEnabling);
						craneUI.SetActive (isEnabling);
					}
			   }
				else
			 joystickControls.SetActive (isEnabling);
		}
	}
	public void showCraneControlsHelp ()
	{
		 craneControlsHelp.SetActive (true);

	}
	/// <summary>
	/// The animator bool guard keeps repeated presses from scheduling more than one DoneDirLoad
	/// while loading is in progress. DoneDirLoad clears the bool 10 seconds later and swaps the
	/// Loader for the Unloader.
	/// </summary>
	public void LoadDirt ()
	{		
		// When Button Load Clicked
		if (!ExcavatorBody.GetComponent<Animator> ().GetBool ("DirLoad")) {			// Just to be Sure
			ExcavatorBody.GetComponent<Animator> ().SetBool ("DirLoad", true);      // Triggering Animation
 			Invoke ("DoneDirLoad", 10f);
			time = 0;
		}
	}

	public void PlayMixerAnim()
	{
		Debug.LogError ("In Mix inside");
		backOfMixer.GetComponent<Animator>().enabled = true;
	}
		
	public void PlayMixAnim()
	{
		Debug.LogError ("In Mix 2 inside");
		backMixer.GetComponent<Animator>().enabled = true;
	}
	/// <summary>
	/// Same pattern as LoadDirt, on the truck body's "EmptyTruck" bool: a 12-second animation,
	/// after which DumbDumbTruckUnload clears the bool and hides the Unloader.
	/// </summary>
	public void UnloadDumbTruck ()
	{		
		// When Button Load Clicked
		if (!DumTruckBody.GetComponent<Animator> ().GetBool ("EmptyTruck")) {			// Just to be Sure
			DumTruckBody.GetComponent<Animator> ().SetBool ("EmptyTruck", true);      // Triggering Animation
 			Invoke ("DumbDumbTruckUnload", 12f);
			time = 0;
		}
	}
	public void DumbDumbTruckUnload ()
	{
		DumTruckBody.GetComponent<Animator> ().SetBool ("EmptyTruck", false);      // Triggering Animation
		Unloader.SetActive (false);
	}


	public void DoneDirLoad ()
	{
		ExcavatorBody.GetComponent<Animator> ().SetBool ("DirLoad", false);      // Triggering Animation
		LoadDirButton.SetActive (false);
		// Switches the active car to index 0 as soon as loading finishes.
		MainCarSScript.SwitchCar (0);
		Loader.SetActive (false);
		Unloader.SetActive (true);	
	}	 	

	/// <summary>
	/// Shows the blackout, raises two arm sliders to 1, turns off every extra camera and points the
	/// follow camera at the truck. One second later ResetEvcavator removes the excavator and hides
	/// the blackout, so the swap takes place behind it.
	/// </summary>
	public void controlShiftOnTruck ()
	{
		blackout.SetActive (true);
		ExcavatorArmSlider.value=1;
		ExcavatorFullArmSlider.value=1;
		cameraCount = 0;
		ExCamera1.SetActive (false);
		ExCamera2.SetActive (false);
		ExCamera3.SetActive (false);

		TruckCamera1.SetActive (false);
		TruckCamera2.SetActive (false);
		TruckCamera3.SetActive (false);
		mSmoothFollow.target = DirtTruck.transform;
		Debug.Log ("this function is called");
		Invoke ("ResetEvcavator", 1f);
	}

	public void ResetEvcavator ()
	{
		Excavator.SetActive (false);
		Destroy (Excavator);
		Destroy (camPivot);
		for (int i=0;i<arrows.Length;i++) {
			arrows [i].SetActive (false);
		}
		// Set false first so that the toggle inside ExcavatorMAndDriveMSwitchSnd leaves drive mode
		// enabled.
		isDriveModeEnabled = false;
		ExcavatorMAndDriveMSwitchSnd ();
		ControllerHandler (false);		
		MainCarSScript.SwitchCar (0);
		// Set only after the ControllerHandler calls above. From here on, camera clicks and
		// control toggles use the truck branch.
		isTruckDriveModeEnabled = true;
		ArrowHandler.Target = ExitPoint.transform; 	

		blackout.SetActive (false);
		controllBTN.SetActive (true);
		driveBTN.SetActive (false);
		mSmoothFollow.target = DirtTruck.transform;
		MainCamera.SendMessage ("setCamTarget");	
	}
	/// <summary>
	/// Toggles the mode like ExcavatorMAndDriveMSwitch, but without sound or button changes. Both
	/// branches leave rotation unfrozen.
	/// </summary>
	public void ExcavatorMAndDriveMSwitchSnd ()
	{
		isDriveModeEnabled = !isDriveModeEnabled;
		if (isDriveModeEnabled) {
			DirtTruck.GetComponent<Rigidbody>().freezeRotation = false;
			if (Excavator) {
				Excavator.GetComponent<Rigidbody>().freezeRotation = false;
				ExcavatorModeSwitch.transform.GetChild (0).GetComponent<Text>().text = "Lock\n&\nController Mode";
			}	
			ControllerHandler (false);		
		} else {			
			DirtTruck.GetComponent<Rigidbody>().freezeRotation =false;
			Excavator.GetComponent<Rigidbody>().freezeRotation = false;
			ExcavatorModeSwitch.transform.GetChild (0).GetComponent<Text>().text = "Drive Mode";
			ControllerHandler (true);		
		}
	}
	/// <summary>
	/// The level counts as complete only when NOOFDIGING has reached 0 or below and the bed slider
	/// is above 0.6. For example, a count of 0 with the slider at 0.7 completes; the same count at
	/// 0.5, or a count of 2, leads to GameInComplete.
	/// </summary>
	public void dirtTruckUnload ()
	{
		TruckDirt.SetActive (false);
		TruckUnloadDirt.SetActive (true);
		Debug.Log ("dirtTruckUnload");
		if ((currentlevelStatus.NOOFDIGING <= 0)&&!isCompleted) {
			if (ExcavatorTruckSlider.value > 0.6f) {
				isCompleted = true;
				Invoke ("GameComplete", 1f);
			} else if (!isCompleted) {
				Invoke ("GameInComplete", 1f);
			}
		} else {
			if (!isCompleted)
			Invoke ("GameInComplete", 1f);		
		}
	}

	public void JustDigging ()
	{
		Debug.Log("JustDigging");
		// Completion here also needs the level to be marked JustDiging. Any other case shows the
		// "Load N More Time" message for 4 seconds without ending the level.
		if ((currentlevelStatus.NOOFDIGING <= 0)&&!isCompleted&&currentlevelStatus.JustDiging)
		{
			Invoke ("GameComplete", 1f );
		} else {
			Invoke ("JustDiggingGameInComplete", 1f);		
		}
	}

	public void JustDiggingGameInComplete ()
	{
		GameCompleteText.SetActive (true);
		if (currentlevelStatus.NOOFDIGING != 0)
			GameCompleteText.GetComponent<Text> ().text = " Load " + currentlevelStatus.NOOFDIGING + " More Time";
		Invoke ("JustDiggingTaskTextEnd", 4f);
	}
	public void JustDiggingTaskTextEnd ()
	{
		GameCompleteText.SetActive (false);
	}
	/// <summary>
	/// Shows the remaining load count for 4 seconds. TaskTextEnd then schedules GameOver 2 seconds
	/// later, so failure shows 6 seconds after this call, and its panel 3 seconds after that.
	/// </summary>
	public void GameInComplete ()
	{
		GameCompleteText.SetActive (true);
		if (currentlevelStatus.NOOFDIGING != 0)
			GameCompleteText.GetComponent<Text> ().text = " Load " + currentlevelStatus.NOOFDIGING + " More Time";
		Invoke ("TaskTextEnd", 4f);
		ADInterstitial.SendMessage ("ShowGameCompleteScreenAddNonStatic");
	}
	public void TaskTextEnd ()
	{
		GameCompleteText.SetActive (false);
		Invoke ("GameOver", 2f);
	}
	public void GameComplete ()
	{
		Debug.Log ("GameCompleted");
		isCompleted = true;
		if (PlayerPrefs.GetInt ("ShowHelp") == 0) {
			PlayerPrefs.SetInt ("ShowHelp", 1);
		}
		GameCompleteText.GetComponent<Text> ().text = "Well Done";
		GameCompleteText.SetActive (true);	
		Invoke ("GameCompletedDone", 1f);
		ADInterstitial.SendMessage ("ShowGameCompleteScreenAddNonStatic");
	}
	public void GameCompletedDone ()
	{
		GameCompleteText.SetActive (false);
		GameCompleteController.SetActive (true);	
		// "levelLockFrom" holds how many levels are unlocked, and it is raised only when the
		// player beats the highest unlocked level. For example, with 3 unlocked and level index 2
		// beaten, it becomes 4; replaying index 1 leaves it at 3. It is capped at 10.
		int LevelLockFrom = PlayerPrefs.GetInt ("levelLockFrom");
		if (GameConstants.LevelNo == LevelLockFrom - 1) {
			LevelLockFrom++;
			if (LevelLockFrom > 10)
				LevelLockFrom = 10;
			PlayerPrefs.SetInt ("levelLockFrom", LevelLockFrom);
			GameConstants.LevelLockFrom = PlayerPrefs.GetInt ("levelLockFrom");
		}	
		// Setting timeScale near zero instead of 0 freezes play behind the panel; pending Invoke
		// delays also stretch, because they run on scaled time.
		Time.timeScale = 0.00001f;		
		Debug.Log ("LevelLockFrom "+ GameConstants.LevelLockFrom);
	}
	public void GameOver ()
	{
		if (PlayerPrefs.GetInt ("ShowHelp") == 0) {
			PlayerPrefs.SetInt ("ShowHelp", 1);
		}
		// Setting isGameOver stops Update from calling TimesUp once the timer has run out.
		isGameOver = true;
		GameCompleteText.GetComponent<Text> ().text = "Level Failed";
		GameCompleteText.SetActive (true);	
		Invoke ("GameOverDone", 3f);
		ADInterstitial.SendMessage ("ShowGameFaillScreenAddNonStatic");
	}

	public void GameOverDone ()
	{
		GameCompleteText.SetActive (false);
		GameOverController.SetActive (true);
		Time.timeScale = 0.00001f;
	}
	public void TimesUp ()
	{
		if (PlayerPrefs.GetInt ("ShowHelp") == 0) {
			PlayerPrefs.SetInt ("ShowHelp", 1);
		}
		// isGameOver makes this run only once, even though Update keeps seeing a timer at or below
		// zero.
		isGameOver = true;
		GameCompleteText.GetComponent<Text> ().text = "Time's Up";
		GameCompleteText.SetActive (true);	
		Invoke ("TimesUpDone", 3f);
		ADInterstitial.SendMessage ("ShowGameFaillScreenAddNonStatic");

	}

	public void TimesUpDone ()
	{
		Debug.Log ("Time's Up");
		GameCompleteText.SetActive (false);
		TimesUpController.SetActive (true);
		Time.timeScale = 0.00001f;
	}

	// Camera Clicks
	public void CameraClick ()
	{
		GameSounds.ButtonAudioSource.Play ();
		if (isTruckDriveModeEnabled) {
			if (cameraCount == 0) {
				cameraCount = cameraCount + 1;
				TruckCamera1.SetActive (true);
				TruckCamera2.SetActive (false);
				TruckCamera3.SetActive (false);
			} else if (cameraCount == 1) {
				cameraCount = cameraCount + 1;
				TruckCamera1.SetActive (false);
				TruckCamera2.SetActive (true);
				TruckCamera3.SetActive (false);
			} else if (cameraCount == 2) {
				cameraCount = cameraCount + 1;
				TruckCamera1.SetActive (false);
				TruckCamera2.SetActive (false);
				TruckCamera3.SetActive (true);
			} else if (cameraCount == 3) {
				cameraCount = 0;
				TruckCamera1.SetActive (false);
				TruckCamera2.SetActive (false);
				TruckCamera3.SetActive (false);
			}
		} else {
			if (cameraCount == 0) {
					cameraCount = cameraCount + 1;
					Debug.Log ("0");
					ExCamera2.SetActive (false);
					ExCamera3.SetActive (false);
					ExCamera1.SetActive(true);
				} else if (cameraCount == 1) {
					cameraCount = cameraCount + 1;
					Debug.Log ("1");
					ExCamera1.SetActive(false);
					ExCamera2.SetActive (false);
					ExCamera3.SetActive (true);
				} else if (cameraCount == 2) {
					cameraCount = cameraCount + 1;
					ExCamera1.SetActive(false);
					Debug.Log ("2");
					ExCamera2.SetActive (true);
					ExCamera3.SetActive (false);
				} else if (cameraCount == 3) {
					cameraCount = 0;
					Debug.Log ("3");
					ExCamera1.SetActive (false);
					ExCamera2.SetActive (false);
					ExCamera3.SetActive (false);
				}
		}
	}
	/// <summary>
	/// Steps the angle by 0.2 toward 45. The check runs before the step, so float rounding can
	/// leave the value slightly past 45. abc2 and abc3 make the same change.
	/// </summary>
	public void abc ()
	{
		if (valueofangletoRight < 45) {
						valueofangletoRight = valueofangletoRight + 0.2F;
				}
				
	}
	/// <summary>
	/// Steps by 0.2 toward -45, with the same check-then-step order. xyz2 and xyz3 make the same
	/// change.
	/// </summary>
	public void xyz ()
	{
		if (valueofangletoRight > -45) {
						valueofangletoRight = valueofangletoRight - 0.2F;
				}
	}
	/// <summary>
	/// valueofangletoLeft moves in 0.2 steps within 0 to 90; xyz1 steps it back down.
	/// </summary>
	public void abc1 ()
	{
		if (valueofangletoLeft < 90) {
						valueofangletoLeft = valueofangletoLeft + 0.2F;
				}
	}

	public void xyz1 ()
	{
		if (valueofangletoLeft > 0) {
						valueofangletoLeft = valueofangletoLeft - 0.2F;
				}
	}

	public void abc2 ()
	{
		if (valueofangletoRight < 45) {
						valueofangletoRight = valueofangletoRight + 0.2F;
				}
				
	}
	public void xyz2 ()
	{
		if (valueofangletoRight > -45) {
						valueofangletoRight = valueofangletoRight - 0.2F;
				}
	}
	public void abc3 ()
	{
		if (valueofangletoRight < 45) {
						valueofangletoRight = valueofangletoRight + 0.2F;
				}
				
	}
	public void xyz3 ()
	{
		if (valueofangletoRight > -45) {
						valueofangletoRight = valueofangletoRight - 0.2F;
				}
	}
	// End Here
	
	public void Update ()
	{
		 if (Desti == true) {
			        Dest ();// Arrow calling here
		}
		 if (Dumm == true) {
			        Dummy ();			       //Arrow calling here
		} 
		
		// Once the timer hits zero, the else branch stops running. The bed slider, the
		// dropped-dirt check and the load timer all stop being updated.
		if(GameTime.SetTime <= 0 && !isGameOver)
		{
			TimesUp();
		}
		else {
			if (!isDriveModeEnabled) {
				//	Checking If Excavator Drive Mode Enabled
				if (!isDriveModeEnabled && Excavator)
				{
					Excavator.GetComponent<Rigidbody>().velocity = Vector3.zero;
				}
				
				// The slider's 0 to 1 range maps to 0 to MaxExcavatorTruckAngle around x. The
				// lever's y scale maps to 1 at 0, 0 at 0.5 and -1 at 1, which flips the lever as
				// the bed tips.
				ExcavatorTruck.transform.eulerAngles = new Vector3 (ExcavatorTruckSlider.value * MaxExcavatorTruckAngle, ExcavatorTruck.transform.eulerAngles.y, ExcavatorTruck.transform.eulerAngles.z);
				Vector3 leverScale = ExcavatorTruckLIVER.localScale;
				leverScale.y = (ExcavatorTruckSlider.value * 2 - 1) * -1;
				ExcavatorTruckLIVER.localScale = leverScale;
				// Read from PlayerPrefs every frame. When the flag is 1 and the hand still holds
				// dirt, the dirt is hidden and the wasted-rocks message is shown.
				if (PlayerPrefs.GetInt ("HasHandDropedDown") == 1) { //Hand Hold Of Fast Motion Check
					if(ExHandDirt!=null)
                   	if (ExHandDirt.activeSelf) {
						Debug.LogError ("Hand Dropped GP");
						ExHandDirt.SetActive (false);
						WasteDirt ();
					}
					
				}
				
				// Tipping the bed past 0.8 while the truck still holds dirt spills it and fails
				// the level. isCalledOnce keeps GameOver from being scheduled on every later
				// frame.
				if (ExcavatorTruckSlider.value > 0.8f) {
					if (TruckDirt.activeSelf && !isCalledOnce) {
						Debug.Log ("Wasting 2");
						TruckDirt.SetActive (false);
						TruckUnloadDirt.SetActive (true);
						isCalledOnce = true;
						Invoke ("GameOver", 1f);
					}
				}
				
			}

			if(ExcavatorBody)
			if (ExcavatorBody.GetComponent<Animator> ().GetBool ("DirLoad") == true) {
				time = time + Time.deltaTime;
			}

		}

	}


	/// <summary>
	/// Shows the remaining load count for 4 seconds. The level does not end here.
	/// </summary>
	public void WasteDirt ()
	{
		GameCompleteText.SetActive (true);
		GameCompleteText.GetComponent<Text> ().text = "You Throwed Away Rocks!! \n" + "Still Need To Load " + currentlevelStatus.NOOFDIGING + " Time";
		Invoke ("WasteDirtTextEnd", 4f);
	}
	
	public void WasteDirtTextEnd ()
	{
		GameCompleteText.SetActive (false);
	}
	
	public void PauseClick ()
	{
		GameSounds.ButtonAudioSource.Play ();
		// Same near-zero time scale as the end screens. ResumeClick restores it to 1.
		Time.timeScale = 0.00001f;
		PauseController.SetActive (true);
	}

	public void ResumeClick ()
	{
		GameSounds.ButtonAudioSource.Play ();
		Time.timeScale = 1;			
		PauseController.SetActive (false);
	}

	public void RestartClick ()
	{
		GameSounds.ButtonAudioSource.Play ();
		// timeScale carries over into the next scene, so it is reset to 1 before reloading.
		Time.timeScale = 1;
		Debug.Log ("Restart Level Num " + GameConstants.LevelNo);
		Loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}

	public void NextClick ()
	{
		GameSounds.ButtonAudioSource.Play ();
		Time.timeScale = 1;
		// Level numbers stop at 9. Saving to "levelNo" lets Start in the reloaded scene pick the
		// new level.
		GameConstants.LevelNo++;
		if(GameConstants.LevelNo>9)
			GameConstants.LevelNo = 9;
		PlayerPrefs.SetInt ("levelNo", GameConstants.LevelNo);
		GameConstants.LevelNo = PlayerPrefs.GetInt ("levelNo");
		Debug.Log ("Next Level Num " + GameConstants.LevelNo);
		Loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}
	
	public void DestinationSetter ()
	{
		// Clears Dumm, so from the next frame the arrow follows the level's Destination.
		Debug.Log ("Destination has been set");
		Dumm = false;
		Desti = true;

	}
	public void DeactiveDummy()
	{
		Dumm = false;
	}
	public  void Dest ()
	{
		ArrowHandler.Target = currentlevelStatus.Destination.transform;
	}		
	/// <summary>
	/// Does not clear Desti. If both flags are set, Dummy runs after Dest in Update, and the Dummy
	/// target is the one that stays.
	/// </summary>
	public void DummySetter ()
	{
		Debug.Log ("Dummy has been set");
		Dumm = true;
	}
	public  void Dummy ()
	{
		ArrowHandler.Target = currentlevelStatus.Dummy.transform;
	}
	
	/// <summary>
	/// Places newTruck at the level's AnimPosition, clearing its velocity, and then makes the
	/// follow camera track it.
	/// </summary>
	public void AnimHandler()
	{
		InitTruck();
		MainCamera.gameObject.SetActive (true);
		mSmoothFollow.target = newTruck.transform;
	}

	public void InitTruck ()
	{
		newTruck.SetActive(true);
		newTruck.transform.position = currentlevelStatus.AnimPosition.transform.position;
		newTruck.transform.rotation = currentlevelStatus.AnimPosition.transform.rotation;
		newTruck.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
	
	public Transform ReturnArrow ()
	{
		Debug.Log ("Arrow has been sent");
		return ArrowHandler.Target;
	}
	
	public void HomeClick ()
	{
		GameSounds.ButtonAudioSource.Play ();
		Time.timeScale = 1;	
		Debug.Log ("Level Num " + GameConstants.LevelNo);
		Debug.Log ("Level Lock From " + GameConstants.LevelLockFrom);
		// timeScale is reset first so the main menu does not open nearly frozen after a pause or
		// an end screen.
		ADInterstitial.SendMessage ("ShowBackToMainMenuScreenAddNonStatic");
		Loading.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}
}
