/*
 * Drives the title screen and fighter selection with scripted keys and clicks, then checks logged
 * events, `GameManager` state and the colours of squares 0 to 5. Each test starts from the title
 * screen. `Play` feeds input, `Printed` returns the output log, and `Find` looks objects up by
 * name. Player one's cursor is whichever square shows player one's colour.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game {

	static Color Square (int square) {
		return Find (square.ToString ()).GetComponent<SpriteRenderer> ().color;
	}

	// The square lit in player one's colour, which must be the only one.
	static int Cursor () {
		return Enumerable.Range (0, 6).Single (i => Square (i).Equals (GameManager.playerColors [0]));
	}

	/// <summary>
	/// Player one's joining and picking messages appear in the text of the object named "Player 1".
	/// </summary>
	static Text Feedback () {
		return Find ("Player 1").GetComponent<Text> ();
	}

	[Fact]
	public void AnyKeyFadesTheTitleAndPlayOpensTheSelection () {
		Play ("Q");
		Assert.Contains ("animator trigger: Fade fade", Printed ());
		Play ("click Play");
		Assert.Contains ("scene loaded: Select Players", Printed ());
		Assert.NotNull (Find ("5"));
	}

	[Fact]
	public void MenuMusicPlaysThroughTheSelectionAndStopsAsTheMatchLoads () {
		AudioSource music = Find ("MenuMusic").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Play ("click Play", "Q", "Q");
		// The music object has to be the same instance after the scene change, not a new copy.
		Assert.Same (music.gameObject, Find ("MenuMusic"));
		Assert.True (music.isPlaying);
		Play ("Space");
		Assert.Contains ("scene loaded: base", Printed ());
		Assert.Same (music.gameObject, Find ("MenuMusic"));
		Assert.False (music.isPlaying);
	}

	[Fact]
	public void QJoinsOnTheFirstFreeSquareAndELeavesBeforeAPick () {
		Play ("click Play");
		string waiting = Feedback ().text;
		// Painting square 0 in player two's colour marks it as taken, so Q must join on square 1.
		Find ("0").GetComponent<SpriteRenderer> ().color = GameManager.playerColors [1];
		Play ("Q");
		Assert.Equal (1, GameManager.activePlayers);
		Assert.Equal (1, Cursor ());
		Assert.Equal (GameManager.playerColors [0], Feedback ().color);
		Assert.Contains ("joins!", Feedback ().text);
		Assert.Contains ("sound played: Confirm", Printed ());

		Play ("E");
		Assert.Equal (0, GameManager.activePlayers);
		// Leaving hides the square by setting its alpha to zero.
		Assert.Equal (0, Square (1).a);
		Assert.Equal (waiting, Feedback ().text);
		Assert.Equal (new Color (1, 1, 1), Feedback ().color);
		Assert.Contains ("sound played: Back", Printed ());
	}

	[Fact]
	public void TheCursorTogglesInPairsWrapsAndPassesOverTakenSquares () {
		Play ("click Play", "Q");
		// Squares pair up as 0–1, 2–3 and 4–5. W and S switch within a pair. A and D move to the
		// same slot in the next pair and wrap around, so D from 5 reaches 1.
		foreach ((string key, int square) in new[] { ("D", 2), ("W", 3), ("D", 5), ("D", 1), ("A", 5), ("S", 4) }) {
			Play (key);
			Assert.Equal (square, Cursor ());
		}
		Find ("2").GetComponent<SpriteRenderer> ().color = GameManager.playerColors [1];
		// From 4, A would land on 2, which is now taken, so the cursor skips on to 0.
		Play ("A");
		Assert.Equal (0, Cursor ());
		// Six moves in the loop plus this one.
		Assert.Equal (7, Times ("sound played: Select"));
	}

	[Fact]
	public void QPicksTheFighterOnTheSquareAndECancelsThePick () {
		// Q joins on 0, D moves to 2 and W to 3, so the second Q picks the fighter on square 3.
		Play ("click Play", "Q", "D", "W", "Q");
		Assert.IsType<Classes.Kelly> (GameManager.players [0]);
		Assert.Equal (1, GameManager.confirmedPlayers);
		Assert.Contains ("picks:\nKelly", Feedback ().text);

		Play ("E");
		Assert.Null (GameManager.players [0]);
		Assert.Equal (0, GameManager.confirmedPlayers);
		Assert.Equal (1, GameManager.activePlayers);
		Play ("W", "Q");
		Assert.IsType<Classes.Mercalli> (GameManager.players [0]);

		// Square 5 holds no fighter: Q there picks nothing and the match can't start.
		Play ("E", "D", "S", "Q", "Space");
		// E cancels the Mercalli pick, D moves from 2 to 4, and S moves to 5.
		Assert.Equal (5, Cursor ());
		Assert.Null (GameManager.players [0]);
		Assert.Equal (0, GameManager.confirmedPlayers);
		Assert.DoesNotContain ("exception", Printed ());
		Assert.DoesNotContain ("scene loaded: base", Printed ());
	}

	[Fact]
	public void SpaceStartsTheMatchOnlyWhenEveryJoinedPlayerHasPicked () {
		// Space does nothing when nobody has joined, and again when the joined player has not
		// picked.
		Play ("click Play", "Space", "Q", "Space");
		Assert.DoesNotContain ("scene loaded: base", Printed ());
		Play ("Q", "Space");
		Assert.Contains ("scene loaded: base", Printed ());
	}

	[Fact]
	public void TheStartProgramPlaysFromTheTitleToTheFinalScreen () {
		// `Program.Main` takes its commands from standard input, one per line, so `Console.In` is
		// replaced before the call.
		System.Console.SetIn (new System.IO.StringReader ("Q\nclick Play\nQ\nQ\nSpace\n3s\nscreen\nEscape\n5s\n"));
		Program.Main ();
		Assert.Contains ("Winner (0, 0) text \"Goku\"", Printed ());
		Assert.Contains ("quit", Printed ());
	}
}
