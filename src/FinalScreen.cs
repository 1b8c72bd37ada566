/*
 * Runs the end of a match: the overlay stays hidden until GameManager.activePlayers reaches 1,
 * then findWinner picks the survivor and, after 2 seconds, the panel shows their name in their
 * player colour with their portrait. From then on, Escape quits and Return resets GameManager and
 * loads the "Select Players" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class FinalScreen : MonoBehaviour {

	public Text winner;
	public Text snippet;
	public Text back;
	public Text again;
	public Image image;

	public PlayerPanel pp;
	
	bool gameEnd;
	bool winnerFound;
	int index;
	Classes.Character winnerCh;

	// Use this for initialization
	void Start () {

		winner.enabled = false;
		snippet.enabled = false;
		back.enabled = false;
		again.enabled = false;
		image.enabled = false;

		GetComponent<Image> ().enabled = false;

	}
	
	// Update is called once per frame
	void Update () {

		int remainingPlayers = GameManager.activePlayers;

 		if (remainingPlayers == 1) {

			gameEnd = true;

			findWinner ();

			StartCoroutine (GameOverScreenDelayed (2));

		}

 		if (gameEnd) {

			if (Input.GetKeyDown (KeyCode.Escape)) {

				Application.Quit ();
			}

			else if (Input.GetKeyDown(KeyCode.Return)) {

				GameManager.resetClass ();
				SceneManager.LoadScene ("Select Players");
			}
		}
	}

	IEnumerator GameOverScreenDelayed (float time) {
		yield return new WaitForSeconds (time);

		GetComponent<Image> ().enabled = true;

		winner.text = winnerCh.name;
		winner.enabled = true;
		winner.color = GameManager.playerColors[index];

		snippet.enabled = true;
		back.enabled = true;
		again.enabled = true;

		// The portrait is taken from the PlayerPanel's image array at the character's
		// imageReferenceInArray.
		image.sprite = pp.characterImages [winnerCh.imageReferenceInArray];
		image.enabled = true;

	}

	void findWinner () {

		if (winnerFound == false) {

			// The first slot holding a character with life above 0 wins; winnerFound keeps that
			// choice fixed on later frames.
			for (int i = 0; i < 4; i++) {	// 4 == max number of players

				if (GameManager.players [i] != null && GameManager.players [i].life > 0) {

					winnerCh = GameManager.players [i];
					index = i;

					winnerFound = true;

					break;
				}
			}
		}
	}

}
