/*
 * Drives player one's cursor on a character selection grid of six squares named "0" to "5", each
 * found through GameObject.Find. A square whose sprite alpha is not 0 is held by a cursor or a
 * pick, so joining and moving skip such squares. Q joins and then picks, E backs out one step,
 * WASD moves, and Space asks GameManager to start; joining and picking update GameManager's
 * counters and player slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player1SelectionSquareUpdate : MonoBehaviour {

	bool isActivated = false;

	int selection = 0;

	GameObject selectorFrame;
	GameObject clone;

	/// <summary>
	/// number is never assigned here, so it stays 0: this script fills player slot 0 and uses the
	/// first player colour.
	/// </summary>
	int number;

	public Text feedbackText;

	Color originalJoinColor;
	string originalJoinText;

	bool hasSelected = false;

	AudioSource _sounds;
	public AudioClip selectSound;
	public AudioClip confirmSound;
	public AudioClip backSound;

	// Use this for initialization
	void Start () {

		_sounds = gameObject.AddComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Space)) {

			GameManager.askGameStart ();
		}

		if (isActivated == false) {

			if ( Input.GetKeyDown (KeyCode.Q) == true ) {
				isActivated = true;
				GameManager.activePlayers++;

				// Joining starts from the current square and walks forward to the first free one;
				// for example, if squares 0 and 1 are taken the cursor lands on 2.
				while (GameObject.Find (selection.ToString ()).GetComponent<SpriteRenderer> ().color.a != 0) {

					selection++;

				}

				joinFeedback ();

			}
		}

		else {

			selectionUpdate ();
		}
	}

	void selectionUpdate () {

		// E before a pick leaves the game and E after a pick cancels it; both need isActivated,
		// which Update already ensures here.
		if (Input.GetKeyDown (KeyCode.E) == true && isActivated && !hasSelected) {

			deactivate ();	// spegne il cursore per l'entrata del player

		}

		else if (Input.GetKeyDown (KeyCode.E) == true && isActivated && hasSelected) {

			deselectCharacter (); // permette di cambiare la selezione del personaggio in caso ci sia stato un errore.

		} else if (Input.GetKeyDown (KeyCode.Q) == true && isActivated && !hasSelected && selection != 5) {

			// Square 5 holds no fighter, so Q picks nothing there.
			selectCharacter ();	// scelta del personaggio
			hasSelected = true;
		}

		else if (isActivated && !hasSelected) {

			int vertical =  0;		// spostamento verticale
			int horizontal = 0;		// spostamento orizzontale

			if (	 Input.GetKeyDown (KeyCode.A) == true)

				horizontal = -1;

			if (	Input.GetKeyDown (KeyCode.D) == true)

				horizontal = 1;

			if (	Input.GetKeyDown (KeyCode.W) == true)

				vertical = 1;

			if (	Input.GetKeyDown (KeyCode.S) == true)

				vertical = -1;
			

			if (vertical != 0) {

				// Clearing the current square first lets the search land back on it when every
				// other candidate is taken, for example when the other square of its pair is held.
				GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);

				do {
					selection = nextV (selection, vertical);	// funzione dedicata a decidere su quale personaggio ci si vuole spostare
		
				} while ( GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color.a != 0);
				// funzione di utilità per identificare se il personaggio è già stato scelto

				_sounds.PlayOneShot (selectSound, 1f);

				GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer> ().color = GameManager.playerColors [number];

			}

			if (horizontal != 0) {

				GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);

				do {
					selection = nextH (selection, horizontal);	// funzione dedicata a decidere su quale personaggio ci si vuole spostare
					
				} while ( GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer>().color.a != 0);

				_sounds.PlayOneShot (selectSound, 1f);

				GameObject.Find(selection.ToString()).GetComponent<SpriteRenderer> ().color = GameManager.playerColors [number];
			}
		}
	}

	void selectCharacter () {

		Classes.Character chosenCharacter = null;
		Debug.Log (selection);
		// Squares 0 to 4 each map to one fighter class; square 5 is filtered out by
		// selectionUpdate before this call.
		switch (selection) {

			case 0:

				chosenCharacter = new Classes.Goku ();
				break;

			case 1:

				chosenCharacter = new Classes.Tesla (); 
				break;

			case 2:
 				
				chosenCharacter = new Classes.Mercalli ();
				break;

			case 3:
				
				chosenCharacter = new Classes.Kelly ();
				break;

			case 4:

				chosenCharacter = new Classes.Deadmau5 ();
				break;

			case 5:

				chosenCharacter = null;
				break;
		}

		// The pick is stored in slot number and raises GameManager.confirmedPlayers;
		// deselectCharacter undoes both through removePlayer.
		GameManager.addCharacter (number, chosenCharacter);

		selectedFeedback (chosenCharacter);
		_sounds.PlayOneShot (confirmSound, 1f);
	}

	void deselectCharacter () {

		GameManager.removePlayer(number);
		hasSelected = false;
		_sounds.PlayOneShot (backSound, 1f);

		feedbackText.text = "Player 1\njoins!\n\nPress \"A\" again\nto choose!";

	}

	void joinFeedback () {

		// The join prompt's original colour and text are saved so that deactivate can restore
		// them.
		originalJoinColor = feedbackText.color;
		originalJoinText = feedbackText.text;
	
		feedbackText.color = GameManager.playerColors [number];
		feedbackText.text = "Player 1\njoins!\n\nPress \"A\" again\nto choose!";
		GameObject.Find (selection.ToString ()).GetComponent<SpriteRenderer> ().color = GameManager.playerColors [number];

		_sounds.PlayOneShot (confirmSound, 1f);
	}

	void selectedFeedback (Classes.Character ch) {

		feedbackText.text = "Player 1\npicks:\n" + ch.name + "\n\n(\"B\" \nto cancel)";
		GameObject.Find (selection.ToString ()).GetComponent<SpriteRenderer> ().color = GameManager.playerColors [number];
	}
	int nextV (int current, int sense) { // selezione verticale tramite ws

		// Vertical moves swap within a column pair whatever the direction: 0 and 1, 2 and 3, 4 and
		// 5.
		if (current % 2 == 0) return current + 1;

		return current - 1;
	}

	int nextH (int current, int sense) {   // selezione orizzontale ad
		
		// Horizontal moves step two squares across three columns and wrap: right from 4 goes to 0,
		// and left from 1 goes to 5.
		if (sense > 0) {

			switch (current) {

			case 0:
			case 1:
			case 2:
			case 3:
				return current + 2;
			case 4:

				return 0;

			case 5:

				return 1;

			default:

				return 0;
			}


		} else {

			switch (current) {

			case 2:
			case 3:
			case 4:
			case 5:
				return current - 2;

			case 0:

				return 4;

			case 1:

				return 5;

			default:

				return 0;
			}


		}
	}

	void deactivate () {

		isActivated = false;
		feedbackText.color = originalJoinColor;
		feedbackText.text = originalJoinText;

		GameObject.Find (selection.ToString ()).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);

		// Undoes the join's increment so that askGameStart's count matches the players still
		// joined.
		GameManager.activePlayers--;

		_sounds.PlayOneShot (backSound, 1f);
	}

	void startGame () {
		
		UnityEngine.SceneManagement.SceneManager.LoadScene ("base");

	}
}
