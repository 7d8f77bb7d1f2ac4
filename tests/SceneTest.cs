using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Input.SetAxis ("Horizontal", 0);
		MASHApplication.MainMenuDisplayCount = 0;
		Scenes.Register ();
	}

	/// <summary>Runs the start's commands.</summary>
	protected static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run (line);
	}

	/// <summary>What the commands print.</summary>
	protected static string Output (params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Run (lines);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static GameObject Obj (string name)
	{
		return Scenes.Find (name);
	}

	protected static T Get<T> (string name) where T : Component
	{
		return Obj (name).GetComponent<T> ();
	}

	protected static bool Active (string name)
	{
		return Obj (name).activeSelf;
	}
}
