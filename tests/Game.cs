using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game at the title, as the start program does, and reads what it printed.
public abstract class Game {

	StringWriter printed = new StringWriter ();

	protected Game () {
		Console.SetOut (printed);
		Engine.Reset ();
		GameManager.resetClass ();
		UnityEngine.Random.InitState (7);
		Scenes.Register ();
		Engine.Load ("Title");
	}

	protected string Printed () {
		return printed.ToString ();
	}

	protected int Times (string line) {
		return Regex.Matches (Printed (), Regex.Escape (line)).Count;
	}

	protected static void Play (params string[] lines) {
		foreach (string line in lines)
			Program.Step (line);
	}

	// A match set up the way the selection screen sets it; the fighters' Start has run.
	protected static void Match (params Classes.Character[] slots) {
		for (int i = 0; i < slots.Length; i++) {
			if (slots [i] == null)
				continue;
			GameManager.addCharacter (i, slots [i]);
			GameManager.activePlayers++;
		}
		Engine.Load ("base");
		Engine.Frame ();
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	// A pickup or chest from BonusManager's prefabs, put down at a place.
	protected static GameObject Drop (string name, float x, float y) {
		BonusManager manager = Find ("BonusManager").GetComponent<BonusManager> ();
		GameObject prefab = name == "Chest" ? manager.chestObj : manager.bonuses.First (b => b.tag == name);
		return (GameObject) UnityEngine.Object.Instantiate (prefab, new Vector3 (x, y, 1), Quaternion.identity);
	}
}
