using System;

// The start: does the engine's part. Registers the scenes, loads MainMenu (or the scene named) and
// runs one frame, then runs the commands read from standard input until it ends.
public static class Program
{
	public static void Main (string[] args)
	{
		Scenes.Register ();
		Commands.Run ("load " + (args.Length > 0 ? args [0] : "MainMenu"));
		string line;
		while ((line = Console.ReadLine ()) != null)
			Commands.Run (line);
	}
}
