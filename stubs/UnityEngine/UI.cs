// Stand-in for Unity 4.6's UnityEngine.UI (no rendering): the Text, Slider and Image values the
// scripts read and set.
using System;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		float current;
		/// <summary>Kept in 0..1.</summary>
		public float value { get { return current; } set { current = Math.Clamp (value, 0, 1); } }
	}

	public class Image : Behaviour {
		float fill;
		/// <summary>Kept in 0..1.</summary>
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}
}
