// Stand-in for Unity 4's UnityEngine object model (the engine itself is not rebuilt): objects,
// components, messages by name and Invoke; only the members that the scripts, play/ and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public string name { get; set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			Application.pendingDestroys.Add (obj);
		}

		// A destroyed object equals null and reads false, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object obj) { return obj != null; }
		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public void SetActive (bool value) { active = value; }
		public bool CompareTag (string tag) { return this.tag == tag; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }
		public Component GetComponent (Type type) { return components.Find (c => type.IsInstanceOfType (c)); }
		public Component GetComponent (string type) {
			return components.Find (c => {
				for (Type t = c.GetType (); t != null; t = t.BaseType)
					if (t.Name == type) return true;
				return false;
			});
		}
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		public void SendMessage (string method) { SendMessage (method, null); }
		/// <summary>Calls the method of that name on every MonoBehaviour of the object.</summary>
		public void SendMessage (string method, object value) {
			bool received = false;
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour> ())
				received |= mb.Call (method, value);
			if (!received)
				Debug.LogError ("SendMessage " + method + " has no receiver!");
		}

		/// <summary>Active objects only.</summary>
		public static GameObject Find (string name) {
			return scene.Find (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public void SendMessage (string method) { gameObject.SendMessage (method); }
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		class Pending { public MonoBehaviour target; public string method; public double due; }
		static List<Pending> invokes = new List<Pending> ();
		internal bool awoken, started;

		/// <summary>Calls the method after that many seconds of scaled time, even while the object is inactive.</summary>
		public void Invoke (string method, float time) {
			invokes.Add (new Pending { target = this, method = method, due = Time.now + time });
		}
		public void CancelInvoke (string method) {
			invokes.RemoveAll (p => ReferenceEquals (p.target, this) && p.method == method);
		}

		internal static void RunInvokes () {
			invokes.RemoveAll (p => p.target.destroyed);
			foreach (Pending p in invokes.Where (p => p.due <= Time.now).OrderBy (p => p.due).ToList ())
				if (invokes.Remove (p))
					p.target.Call (p.method, null);
		}
		internal static void DropInvokes () { invokes.Clear (); }

		/// <summary>Calls a method of this name, of any access, with no parameter or one; false if there is none.</summary>
		internal bool Call (string method, object value) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null || m.GetParameters ().Length > 1)
				return false;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}
