// The three scenes, built in code with the names and inspector values that the scripts expect.
// Art and sounds are blank placeholders, named after what they stand for.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code when Engine.Load calls it by name, after every object not kept has
/// been removed. A builder only creates objects and sets fields; the scripts' Start runs on the
/// next Engine.Frame.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The pickups' tags, also the order of the prefab array that the chest and BonusManager share.
	/// Prefab gives each prefab its name as tag, and Instantiate copies the tag, so live pickups
	/// are told apart and counted by these tags.
	/// </summary>
	public static readonly string[] bonusTags = { "LifePower", "DeathPower", "GreenMana", "RedMana", "YellowMana" };

	/// <summary>
	/// Has to run before the first Engine.Load, which looks the builder up by name. The three scene
	/// names are the ones passed to SceneManager.LoadScene. The sounds and the tomb are kept in
	/// Engine.resources for Resources.Load; the tomb is a prefab without a collider, copied when a
	/// fighter dies.
	/// </summary>
	public static void Register () {

		Engine.scenes ["Title"] = Title;
		Engine.scenes ["Select Players"] = SelectPlayers;
		Engine.scenes ["base"] = Base;
		foreach (string clip in new[] { "Bonus", "Death", "Malus" })
			Engine.resources [clip] = new AudioClip { name = clip };
		Engine.resources ["tumb"] = Prefab ("tumb", false);
	}

	/// <summary>
	/// Makes a live object at (x, y, 0) and returns the new component, so a builder can set its
	/// fields in one statement; the GameObject constructor has already added the Transform.
	/// </summary>
	static T Add<T> (string name, float x = 0, float y = 0) where T : Component, new () {

		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0);
		return o.AddComponent<T> ();
	}

	/// <summary>
	/// A prefab never joins Engine.objects, so only its copies from Instantiate get Start, Update
	/// and collisions. The collider is 1 by 1 at scale 1, so two copies touch when their centres
	/// are less than one unit apart on both axes.
	/// </summary>
	static GameObject Prefab (string name, bool collider) {

		GameObject o = new GameObject (name, true);
		o.tag = name;
		o.AddComponent<SpriteRenderer> ();
		if (collider)
			o.AddComponent<BoxCollider2D> ();
		return o;
	}

	/// <summary>
	/// A wall has only a position and a scale, no collider: Left Bound at x -10 with width 1 spans
	/// -10.5 to -9.5.
	/// </summary>
	static void Wall (string name, float x, float y, float width, float height) {

		Transform wall = new GameObject (name).transform;
		wall.position = new Vector3 (x, y, 0);
		wall.localScale = new Vector3 (width, height, 1);
	}

	/// <summary>
	/// An object can carry several labels and GetComponent&lt;Text&gt; finds only the first, so
	/// callers keep the reference returned here.
	/// </summary>
	static Text Label (GameObject o, string text) {

		Text label = o.AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static void Title () {

		Add<GameStart> ("Title").fadeAnimator = Add<Animator> ("Fade");
		AudioSource music = Add<AudioSource> ("MenuMusic");
		music.gameObject.AddComponent<MenuMusic> ();
		music.clip = new AudioClip { name = "MenuMusic" };
		// A scene's music plays as the scene starts.
		music.Play ();
		ChangeScene play = Add<ChangeScene> ("Play", 0, -2);
		// The host's "click Play" line finds this object by name and calls the wired method.
		play.gameObject.AddComponent<Button> ().onClick = play.changeScene;
	}

	// Three columns of two squares: 0 above 1, 2 above 3, 4 above 5.
	static void SelectPlayers () {

		// i / 2 picks the column and i % 2 the row: squares 0 and 1 go to x -3, 2 and 3 to x 0,
		// and 4 and 5 to x 3, with even ones at y 1 and odd ones at y -1. Alpha 0 leaves every
		// square invisible at first.
		for (int i = 0; i < 6; i++)
			Add<SpriteRenderer> (i.ToString (), i / 2 * 3 - 3, i % 2 == 0 ? 1 : -1).color = new Color (1, 1, 1, 0);
		Player1SelectionSquareUpdate player = Add<Player1SelectionSquareUpdate> ("Player 1", 0, -3);
		// The prompt text sits on the selection object itself.
		player.feedbackText = Label (player.gameObject, "Press Q\nto join");
		player.selectSound = new AudioClip { name = "Select" };
		player.confirmSound = new AudioClip { name = "Confirm" };
		player.backSound = new AudioClip { name = "Back" };
	}

	// Walls at 10 and 6 from the centre, one unit thick; four fighters in the corners.
	static void Base () {

		Wall ("Left Bound", -10, 0, 1, 12);
		Wall ("Right Bound", 10, 0, 1, 12);
		Wall ("Bottom Bound", 0, -6, 20, 1);
		Wall ("Upper Bound", 0, 6, 20, 1);
		Add<AudioSource> ("DeathPlayer");

		// In the order of Character.imageReferenceInArray.
		Sprite[] pictures = new[] { "Tesla", "Deadmau5", "Mercalli", "Goku", "Kelly" }.Select (n => new Sprite { name = n }).ToArray ();
		// One ray prefab, without a collider, shared by all four attacks.
		GameObject ray = Prefab ("Ray", false);
		// Slot 0's panel, later handed to FinalScreen.pp.
		PlayerPanel first = null;
		for (int i = 0; i < 4; i++) {
			// Slots 0 and 2 stand at x -6 and slots 1 and 3 at x 6; slots 0 and 1 at y 3 and slots
			// 2 and 3 at y -3.
			GameObject fighter = Add<SpriteRenderer> ("Player " + i, i % 2 == 0 ? -6 : 6, i < 2 ? 3 : -3).gameObject;
			fighter.tag = "Player";
			fighter.AddComponent<Animator> ();
			fighter.AddComponent<BoxCollider2D> ();
			fighter.AddComponent<AudioSource> ().clip = new AudioClip { name = "Wave" };
			fighter.AddComponent<Movement> ().indexOfMe = i;
			AttackAlt attack = fighter.AddComponent<AttackAlt> ();
			attack.indexOfMe = i;
			attack.AttackRay = ray;

			// Panels sit in a row at y 7, x = i * 5 - 8 giving -8, -3, 2 and 7. The panel holds
			// its fighter so it can destroy both when the slot is empty.
			PlayerPanel panel = Add<PlayerPanel> ("Panel " + i, i * 5 - 8, 7);
			panel.indexOfMe = i;
			panel.player = fighter;
			panel.characterImages = pictures;
			// Four labels on one object, each field holding its own reference.
			panel.nameText = Label (panel.gameObject, "");
			panel.image = panel.gameObject.AddComponent<Image> ();
			panel.waveText = Label (panel.gameObject, "");
			panel.lifeText = Label (panel.gameObject, "");
			panel.manaText = Label (panel.gameObject, "");
			if (i == 0)
				first = panel;
		}

		// The same array goes to the chest and to BonusManager, so chest loot and timed pickups
		// are copies of the same prefabs.
		GameObject[] bonuses = bonusTags.Select (tag => Prefab (tag, true)).ToArray ();
		GameObject chest = Prefab ("Chest", true);
		chest.AddComponent<Animator> ();
		Chest loot = chest.AddComponent<Chest> ();
		// Three pieces of loot per chest; a test checks they land 120 degrees apart.
		loot.numberOfBonusSpawned = 3;
		loot.bonusesContained = bonuses;
		BonusManager manager = Add<BonusManager> ("BonusManager");
		manager.bonuses = bonuses;
		manager.chestObj = chest;
		// Limits for pickups and for chests, all inside the walls' inner edges at 9.5 and 5.5.
		manager.arenaHorLimit = 8;
		manager.arenaVerLimit = 4.5f;
		manager.arenaHorLimitChest = 7;
		manager.arenaVerLimitChest = 4;
		manager.minSpawnInterval = 3;
		manager.maxSpawnInterval = 6;
		manager.chestSpawnInterval = 15;

		// Decorations in the frame outside the walls.
		DecorationManager decorations = Add<DecorationManager> ("DecorationManager");
		// Parallel to maxNumberOfDecorations: index 0 allows up to 3 clouds and index 1 up to 2
		// rocks.
		decorations.decorations = new[] { Prefab ("Cloud", false), Prefab ("Rock", false) };
		decorations.maxNumberOfDecorations = new[] { 3, 2 };
		// The outer box, 12 by 8 from the centre, and the inner box, 10.5 by 6.5, which matches
		// the walls' outer edges, leave a ring around the arena.
		decorations.arenaHorLimitOuter = 12;
		decorations.arenaVerLimitOuter = 8;
		decorations.arenaHorLimitInner = 10.5f;
		decorations.arenaVerLimitInner = 6.5f;

		// The final screen's labels live on their own named objects, so each can be found by name.
		Image background = Add<Image> ("FinalScreen");
		FinalScreen final = background.gameObject.AddComponent<FinalScreen> ();
		final.winner = Label (new GameObject ("Winner"), "");
		final.snippet = Label (new GameObject ("Snippet"), "wins!");
		final.back = Label (new GameObject ("Back"), "Escape to quit");
		final.again = Label (new GameObject ("Again"), "Return to play again");
		final.image = new GameObject ("Winner Picture").AddComponent<Image> ();
		final.pp = first;
	}
}
