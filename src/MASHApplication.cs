using UnityEngine;

public class MASHApplication {

	// How many times the main menu has been shown since the game started.
	public static int MainMenuDisplayCount;

	public static void LoadLevel (string name)
	{
		Application.LoadLevel (name);
	}
}
