// Stand-in for Unity 4's Transform, Vector3 and Quaternion (no renderer or physics): each local and
// world pair is one value, and a Quaternion holds Euler angles in degrees, each kept in [0, 360).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public class Transform : Component {
		List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 position { get; set; }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion rotation { get; set; }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}
		internal IEnumerable<Transform> Children { get { return children.ToArray (); } }

		public Transform GetChild (int index) { return children [index]; }

		/// <summary>Adds the angles.</summary>
		public void Rotate (Vector3 angles) { eulerAngles = eulerAngles + angles; }

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			double yaw = Math.Atan2 (d.x, d.z), pitch = -Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler ((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
		public override string ToString () {
			// Prints two decimals in this stub, whereas Unity 4's Vector3.ToString prints one.
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		float x, y, z;
		public Vector3 eulerAngles { get { return new Vector3 (x, y, z); } }
		public static Quaternion Euler (float x, float y, float z) {
			Quaternion q;
			q.x = Wrap (x); q.y = Wrap (y); q.z = Wrap (z);
			return q;
		}
		static float Wrap (float angle) {
			angle %= 360;
			if (angle <= 0) angle += 360;
			return angle >= 360 ? 0 : angle;
		}
	}
}
