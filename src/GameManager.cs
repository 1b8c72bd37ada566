/*
 * Static match state that lives across scene loads: four player slots indexed by player number,
 * counters of joined (activePlayers) and confirmed (confirmedPlayers) players, and lookup tables
 * of wave type names, wave colours and player colours. Selection scripts fill the slots,
 * askGameStart loads the arena once every joined player has picked, and resetClass clears
 * everything before a rematch.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public static class GameManager {

	public static Classes.Character[] players = new Classes.Character[4];
	public static int activePlayers = 0;
	public static int confirmedPlayers = 0;

	public static GameObject[] SpawnPoints = new GameObject[4];

 	/// <summary>
 	/// Maps each wave type to its index in waveTypesNames and waveTypesColors, which share that
 	/// order.
 	/// </summary>
 	public static Dictionary<Classes.WaveType, int> waveTypesIndexes = new Dictionary<Classes.WaveType, int>() {

		{Classes.WaveType.ENERGY, 0},
		{Classes.WaveType.PHYSICAL, 1},
		{Classes.WaveType.MUSIC, 2}
	};

	public static string[] waveTypesNames = new string[] {

		"Energy waves",
		"Physical waves",
		"Musical waves"
	};

	public static Color[] waveTypesColors = new Color[] {

		new Color (249f/255f, 1f, 111f/255f),
		new Color (137f/255f, 246f/255f, 169f/255f),
		new Color (1f, 125f/255f, 125f/255f)
	};

	public static Color[] playerColors = new Color[] {

 		new Color (255f/255f, 122f/255f, 122f/255f, 255f/255f),
 		new Color (208f/255f, 240f/255f, 95f/255f, 255f/255f),
		new Color (98f/255f, 180f/255f, 229f/255f, 255f/255f),
		new Color (0.755f, 139f/255f, 223f/255f, 255f/255f)
	};

	public static Classes.Character getPlayer (int index) {

		return players [index];
	}

	public static void addCharacter (int index, Classes.Character who) {

		players [index] = who;
		confirmedPlayers++;
	}

	public static void removePlayer (int index) {

		players [index] = null;
		confirmedPlayers--;
	}

	public static void askGameStart () {

		// The match starts only with at least one joined player and every joined player confirmed;
		// for example, 2 joined and 1 picked does nothing.
		if (activePlayers == confirmedPlayers && activePlayers >= 1) {

			// The menu music, kept since the title, stops as the match is loaded.
			GameObject.Find ("MenuMusic").GetComponent<MenuMusic> ().StopMusic ();
			SceneManager.LoadScene ("base");
		}
	}


	public static void resetClass () {	// reset statico della classe per permettere di tornare indietro nel menù e rigiocare.

		GameManager.players = new Classes.Character[4];
		GameManager.activePlayers = 0;
		GameManager.confirmedPlayers = 0;
		GameManager.SpawnPoints = new GameObject[4];
	}
}
