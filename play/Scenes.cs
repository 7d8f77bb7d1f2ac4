/*
 * Registers builders for the MainMenu and GamePlay scenes that make their objects in code. Each
 * made object is recorded in one list that Find searches. A builder clears that list and makes the
 * named objects with their scripts and fields. Wire then fills every still-null serialized field
 * with fresh objects, including fields of the objects Wire itself creates. GamePlay afterwards
 * reads private fields that Wire filled and switches them on, so Set, Get, Wire and New all rest
 * on reflection over the scripts' field names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds the MainMenu and GamePlay scenes' objects and wires the scripts' fields, as a scene file would.
public static class Scenes
{
	/// <summary>
	/// Objects made through Make since the last scene build; unlike GameObject.Find, lookups here
	/// also reach inactive objects.
	/// </summary>
	static List<GameObject> made = new List<GameObject> ();

	public static void Register ()
	{
		Application.scenes ["MainMenu"] = MainMenu;
		Application.scenes ["GamePlay"] = GamePlay;
	}

	/// <summary>An object of the scene by name, active or not; null if none.</summary>
	public static GameObject Find (string name)
	{
		// The null check also skips destroyed objects, which compare equal to null; with duplicate
		// names the first one made wins.
		return made.Find (g => g != null && g.name == name);
	}

	static GameObject Make (string name, GameObject parent = null)
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		made.Add (g);
		return g;
	}

	static T Make<T> (string name, GameObject parent = null) where T : Component
	{
		return Make (name, parent).AddComponent<T> ();
	}

	static GameObject Inactive (GameObject g)
	{
		g.SetActive (false);
		return g;
	}

	static void MainMenu ()
	{
		made.Clear ();
		Make ("MainMenu").AddComponent<MainMenuButtons> ();
		Make ("RateUsDialogue");
		Make<AdInitializer> ("AdInitializer");
	}

	static void GamePlay ()
	{
		// Clearing first keeps the previous scene's objects from answering Find by name.
		made.Clear ();
		GamePlayController gp = Make<GamePlayController> ("GamePlayController");
		// Ten levels, indexes 0 to 9; only levels 3 and up get a LevelsInfoNew, so levelsInfo[0]
		// to levelsInfo[2] stay null.
		gp.Levels = new GameObject [10];
		gp.levelsInfo = new LevelsInfoNew [10];
		for (int i = 0; i < 10; i++) {
			LevelInfo info = Make<LevelInfo> ("Level" + i);
			info.LevelTime = 300;
			info.LevelObjectiveText = Make<Text> ("LevelObjectiveText", info.gameObject);
			info.LevelObjectiveText.text = "Level " + i + " objective";
			gp.Levels [i] = info.gameObject;
			if (i >= 3)
				gp.levelsInfo [i] = info.gameObject.AddComponent<LevelsInfoNew> ();
		}
		gp.levelsInfo [3].isCraneLoadLevel = true;
		gp.Levels [2].AddComponent<level3helpController> ();

		GameObject crane = gp.levelsInfo [3].levelPlayer = Inactive (Make ("Crane"));
		crane.AddComponent<craneBaseControls> ();
		crane.AddComponent<CNJoystick> ();
		hookScript hook = Make<hookScript> ("Hook", crane);
		// The reflection setter also reaches non-public fields, which a plain assignment could
		// not.
		Set (hook, "gpController", gp.gameObject);
		Make<Collider> ("LogPile").gameObject.tag = "Log";
		Make<Collider> ("Roof").gameObject.tag = "Build";

		GameObject mixer = gp.levelsInfo [4].levelPlayer = Inactive (Make ("Mixer"));
		mixer.AddComponent<Rigidbody> ();
		mixerDestination parking = Make<mixerDestination> ("MixerParking", gp.Levels [4]);
		Set (parking, "mixer", mixer);
		Set (parking, "gpController", gp.gameObject);
		Set (parking, "parkingImage", Make<Image> ("parkingImage").gameObject);
		// The mixer's back animators start disabled; the mixer test checks that they get enabled.
		Set (parking, "mixerBack", Disabled<Animator> ("mixerBack"));

		gp.mainCam = Make ("MainCamera");
		gp.MainCamera = gp.mainCam.AddComponent<Camera> ();
		gp.mSmoothFollow = gp.mainCam.AddComponent<CamSmoothFollow> ();
		gp.Excavator = Make ("Excavator");
		gp.Excavator.AddComponent<Rigidbody> ();
		gp.mSmoothFollow.target = gp.Excavator.transform;
		gp.DirtTruck = Make ("DirtTruck");
		gp.DirtTruck.AddComponent<Rigidbody> ();
		gp.newTruck = Inactive (Make ("newTruck"));
		gp.newTruck.AddComponent<Rigidbody> ();
		gp.MainCarSScript = Make<CarMain> ("MainCarSScript");
		gp.MainCarSScript.CurrentCar = 1;
		gp.ExcavatorBody = Make<Animator> ("ExcavatorBody", gp.Excavator).gameObject;
		gp.DumTruckBody = Make<Animator> ("DumTruckBody", gp.DirtTruck).gameObject;
		gp.backOfMixer = Disabled<Animator> ("backOfMixer");
		gp.backMixer = Disabled<Animator> ("backMixer");
		gp.GameCompleteText = Make<Text> ("GameCompleteText").gameObject;
		gp.ExcavatorModeSwitch = Make ("ExcavatorModeSwitch");
		Make<Text> ("ExcavatorModeSwitchLabel", gp.ExcavatorModeSwitch);
		gp.ADInterstitial = Make<AdInitializer> ("ADInterstitial").gameObject;
		gp.ExHandDirt = Inactive (Make ("ExHandDirt"));
		gp.ExcavatorHand = Make ("ExcavatorHand", gp.Excavator);
		Set (gp.ExcavatorHand.AddComponent<dirtCollector> (), "dirt", gp.ExHandDirt);
		gp.DirtArea = Make<Collider> ("DirtArea").gameObject;
		gp.DirtArea.tag = "dirt";

		Make<Coll> ("Coll");
		Make<Coll1> ("Coll1");
		Make<camScript> ("camScript").Cam = gp.mainCam;
		Make<testScript> ("testScript");
		Make<Collider> ("Player");

		// Wire must run before the two Get calls below: groundLogs and driveButtons are null until
		// Wire fills them with new inactive objects, which are then switched on.
		Wire ();
		foreach (GameObject log in (GameObject[])Get (hook, "groundLogs"))
			log.SetActive (true);
		((GameObject)Get (parking, "driveButtons")).SetActive (true);
	}

	static GameObject Disabled<T> (string name) where T : Behaviour
	{
		T c = Make<T> (name);
		c.enabled = false;
		return c.gameObject;
	}

	static void Set (object target, string field, object value)
	{
		// A field name that does not exist makes GetField return null, and this line then throws.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}

	static object Get (object target, string field)
	{
		return target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue (target);
	}

	/// <summary>Fills every script's serialized fields left unset, on every object, new ones included.</summary>
	static void Wire ()
	{
		// Indexing against made.Count, which is read on each pass, lets the loop reach objects
		// that New appends during the loop, so their scripts are wired too.
		for (int i = 0; i < made.Count; i++)
			foreach (MonoBehaviour script in made [i].GetComponents<MonoBehaviour> ())
				foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					// Public or [SerializeField] fields count, [HideInInspector] ones are skipped,
					// and any field already set is left alone; value-type fields box to non-null,
					// so ints, floats and bools are never touched.
					bool serialized = f.IsPublic || f.IsDefined (typeof (SerializeField), false);
					if (!serialized || f.IsDefined (typeof (HideInInspector), false) || f.GetValue (script) != null)
						continue;
					// An array gets two elements named after the field plus the index, e.g.
					// arrows0 and arrows1.
					if (f.FieldType.IsArray) {
						Array array = Array.CreateInstance (f.FieldType.GetElementType (), 2);
						for (int n = 0; n < 2; n++)
							array.SetValue (New (f.FieldType.GetElementType (), f.Name + n), n);
						f.SetValue (script, array);
					} else
						f.SetValue (script, New (f.FieldType, f.Name));
				}
	}

	/// <summary>A GameObject: a new inactive object; a Transform: a new object's; a component: a new active object with it.</summary>
	static object New (Type type, string name)
	{
		// Any type that is not GameObject, Transform or a Component gives null, leaving the field
		// unset.
		if (type == typeof (GameObject))
			return Inactive (Make (name));
		if (type == typeof (Transform))
			return Make (name).transform;
		if (typeof (Component).IsAssignableFrom (type))
			return Make (name).AddComponent (type);
		return null;
	}
}
