/*
 * Runs one text command a line against the built scene: the line is split on whitespace and the
 * first word picks the action. Any failure is printed as one console line rather than thrown.
 * Objects are looked up through Scenes.Find, so inactive ones can be named too. Values for send
 * are typed from their text by Value, and values for set by the target member's type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The start's commands, one a line; see README.md.
public static class Commands
{
	public static void Run (string line)
	{
		// A null separator splits on any whitespace, and RemoveEmptyEntries drops runs of spaces,
		// so "wait   2" gives two words.
		string[] w = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w [0].StartsWith ("#"))
			return;
		// A missing word (IndexOutOfRangeException), a bad number (FormatException) or an
		// ArgumentException from Named or Set ends in the catch below, so one bad line never stops
		// the input loop.
		try {
			switch (w [0]) {
			case "load":
				Application.LoadLevel (w [1]);
				Application.Step (1 / 60f);
				break;
			case "wait":
				// InvariantCulture keeps "0.5" meaning half a second in any locale.
				Application.Step (float.Parse (w [1], CultureInfo.InvariantCulture));
				break;
			case "send":
				// A fourth word is typed by Value, so "send X F 3" passes the int 3 and "send X F
				// true" the bool.
				if (w.Length > 3)
					Named (w [1]).SendMessage (w [2], Value (w [3]));
				else
					Named (w [1]).SendMessage (w [2]);
				break;
			case "enter":
			case "exit":
				// "enter ExcavatorHand DirtArea" calls OnTriggerEnter on ExcavatorHand's scripts
				// with DirtArea's Collider as the argument.
				Named (w [1]).SendMessage (w [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Named (w [2]).GetComponent<Collider> ());
				break;
			case "set":
				Set (Named (w [1]), w [2], w [3], w [4]);
				break;
			case "axis":
				Input.SetAxis (w [1], float.Parse (w [2], CultureInfo.InvariantCulture));
				break;
			case "pref":
				if (w.Length > 2)
					PlayerPrefs.SetInt (w [1], int.Parse (w [2]));
				else
					Console.WriteLine (w [1] + " = " + PlayerPrefs.GetInt (w [1]));
				break;
			case "show":
				Show (Named (w [1]));
				break;
			default:
				Console.WriteLine ("Unknown command: " + w [0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("Can't run \"" + line.Trim () + "\": " + e.Message);
		}
	}

	static GameObject Named (string name)
	{
		GameObject g = Scenes.Find (name);
		if (g == null)
			throw new ArgumentException ("no object named " + name);
		return g;
	}

	/// <summary>
	/// Tries bool, then int, then float, and falls back to the text: "3" gives int 3, "0.5" float
	/// 0.5, "abc" the string; trying int first keeps whole numbers ints.
	/// </summary>
	static object Value (string text)
	{
		bool b;
		int i;
		float f;
		if (bool.TryParse (text, out b))
			return b;
		if (int.TryParse (text, out i))
			return i;
		if (float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		return text;
	}

	/// <summary>
	/// The text is converted to the member's own type, so "set Level0 LevelInfo NOOFDIGING 2"
	/// stores int 2 and "... JustDiging true" a bool.
	/// </summary>
	static void Set (GameObject g, string component, string member, string text)
	{
		// Shows or hides the object, as an animation clip of the scene would.
		if (component == "GameObject" && member == "active") {
			g.SetActive (bool.Parse (text));
			return;
		}
		Component c = g.GetComponent (component);
		if (c == null)
			throw new ArgumentException (g.name + " has no " + component);
		// Without binding flags only public members are found; a field wins over a property of the
		// same name.
		FieldInfo f = c.GetType ().GetField (member);
		PropertyInfo p = c.GetType ().GetProperty (member);
		if (f != null)
			f.SetValue (c, Convert.ChangeType (text, f.FieldType, CultureInfo.InvariantCulture));
		else if (p != null)
			p.SetValue (c, Convert.ChangeType (text, p.PropertyType, CultureInfo.InvariantCulture));
		else
			throw new ArgumentException (component + " has no member " + member);
	}

	static void Show (GameObject g)
	{
		Transform t = g.transform;
		Console.WriteLine (g.name + (g.activeSelf ? " active" : " inactive") + ", position " + t.position + ", angles " + t.eulerAngles + ", scale " + t.localScale);
		foreach (Component c in g.GetComponents<Component> ()) {
			if (c is Transform)
				continue;
			// Lists public fields, then properties not declared on Component or Object, keeping
			// only values Text can render; an Animator also adds its own ToString.
			IEnumerable<string> values = c.GetType ().GetFields ().Select (f => Text (f.Name, f.GetValue (c)))
				.Concat (c.GetType ().GetProperties ().Where (p => p.DeclaringType != typeof (Component) && p.DeclaringType != typeof (UnityEngine.Object))
					.Select (p => Text (p.Name, p.GetValue (c))))
				.Concat (new [] { c is Animator ? c.ToString () : null })
				.Where (s => !string.IsNullOrEmpty (s));
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", values));
		}
	}

	/// <summary>name=value for a bool, int, float, string or Vector3; else null.</summary>
	static string Text (string name, object value)
	{
		// Newlines are escaped so each component stays on one output line.
		if (value is string)
			return name + "=\"" + ((string)value).Replace ("\n", "\\n") + "\"";
		if (value is bool || value is int || value is float || value is Vector3)
			return name + "=" + Convert.ToString (value, CultureInfo.InvariantCulture);
		return null;
	}
}
