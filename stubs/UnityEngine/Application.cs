// Stand-in for Unity 4's frame loop and services (the engine itself is not rebuilt): Application,
// Time, PlayerPrefs (in memory), Debug (standard output), Input, attributes and the plain components
// the scripts use. Its own members for play/ and the tests: Application.scenes, Application.Step and
// Input.SetAxis.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		/// <summary>The stand-in's own: scene builders by name.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static List<Object> pendingDestroys = new List<Object> ();
		static string pendingLoad;
		static bool inFrame;
		public static string loadedLevelName { get; private set; }

		/// <summary>Asked for in a frame, the scene loads at the frame's end; between frames, at once.</summary>
		public static void LoadLevel (string name) {
			pendingLoad = name;
			if (!inFrame)
				Load ();
		}

		/// <summary>The stand-in's own: runs frames of 1/60 s for that many seconds.</summary>
		public static void Step (float seconds) {
			for (int n = (int)Math.Round (seconds * 60); n > 0; n--)
				Frame ();
		}

		static void Frame () {
			inFrame = true;
			// Each frame is fixed at 1/60 s, scaled by timeScale, unlike Unity, which measures
			// real frame time.
			Time.deltaTime = Time.timeScale / 60;
			Time.now += Time.deltaTime;
			MonoBehaviour[] all = GameObject.scene.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour mb in all)
				if (!mb.awoken && mb.gameObject.activeInHierarchy) {
					mb.awoken = true;
					// Awake runs at the start of the first frame in which the object is active,
					// unlike Unity, which calls it when the object is loaded or created.
					mb.Call ("Awake", null);
				}
			foreach (MonoBehaviour mb in all)
				if (mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					mb.Call ("Start", null);
				}
			// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on a fixed
			// timestep, zero or more times a frame.
			Send (all, "FixedUpdate");
			Send (all, "Update");
			MonoBehaviour.RunInvokes ();
			Send (all, "LateUpdate");
			foreach (Object obj in pendingDestroys.ToArray ())
				Remove (obj);
			pendingDestroys.Clear ();
			inFrame = false;
			if (pendingLoad != null)
				Load ();
		}

		static void Send (MonoBehaviour[] all, string message) {
			foreach (MonoBehaviour mb in all)
				if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
					mb.Call (message, null);
		}

		static void Remove (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject g) {
				foreach (Transform child in g.transform.Children)
					Remove (child.gameObject);
				g.transform.parent = null;
				GameObject.scene.Remove (g);
				g.components.ForEach (c => c.destroyed = true);
			} else
				((Component)obj).gameObject.components.Remove ((Component)obj);
		}

		static void Load () {
			string name = pendingLoad;
			pendingLoad = null;
			foreach (GameObject g in GameObject.scene.ToArray ())
				Remove (g);
			pendingDestroys.Clear ();
			MonoBehaviour.DropInvokes ();
			loadedLevelName = name;
			Action build;
			if (scenes.TryGetValue (name, out build))
				build ();
			else
				Debug.Log ("Loaded scene " + name);
		}
	}

	public static class Time {
		internal static double now;
		/// <summary>Carries over scene loads.</summary>
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) {
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static string GetString (string key) {
			object value;
			return prefs.TryGetValue (key, out value) ? value as string : "";
		}
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static float GetAxis (string name) {
			float value;
			return axes.TryGetValue (name, out value) ? value : 0;
		}
		/// <summary>The stand-in's own: where the touch joystick's axis is set.</summary>
		public static void SetAxis (string name, float value) { axes [name] = value; }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	public class Collider : Component { }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool freezeRotation;
	}

	public class Camera : Behaviour { }

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets the flag, and no sound plays; it stays true, unlike Unity, where it turns
		/// false when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public bool GetBool (string name) {
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}
		public void SetBool (string name, bool value) { bools [name] = value; }
		/// <summary>Its bools, for play/'s show.</summary>
		public override string ToString () {
			return string.Join (", ", bools.Select (b => b.Key + "=" + b.Value));
		}
	}
}
