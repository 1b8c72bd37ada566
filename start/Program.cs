// The host: it does the engine's part for the game's scripts, on the engine stand-in in stubs/.
// It starts at the title and reads a line of input for each frame (see README.md).
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main () {

		Scenes.Register ();
		Engine.Load ("Title");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Step (line.Trim ());
	}

	// "screen", "click NAME", a number of frames, a number of seconds as "2s",
	// or else keys, buttons and axes for one frame, such as "Q", "Fire_P0" or "Hor_P0=1".
	public static void Step (string line) {

		int frames;
		if (line == "screen") {
			Console.Write (Engine.Screen ());
			return;
		}
		if (line.StartsWith ("click ")) {
			GameObject.Find (line.Substring (6)).GetComponent<Button> ().onClick ();
			line = "";
		}
		if (line.EndsWith ("s") && int.TryParse (line.TrimEnd ('s'), out frames))
			frames = (int) Math.Round (frames / Engine.frameTime);
		else if (!int.TryParse (line, out frames)) {
			foreach (string input in line.Split (' ', StringSplitOptions.RemoveEmptyEntries))
				Input.Press (input);
			frames = 1;
		}
		for (int i = 0; i < frames && !Engine.quit; i++)
			Engine.Frame ();
	}
}
