/*
 * Plays matches in the base scene: Match seeds the slots and runs one frame, Play feeds host lines
 * to Program.Step, and the tests read objects, fields and printed lines. Each test starts afresh
 * from the Game constructor, with the engine reset and the random seed fixed at 7, so spawn times
 * and places repeat run to run.
 */
using System;
using System.Linq;
using Classes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : Game {

	/// <summary>
	/// Find skips destroyed objects, so this throws once the fighter in that slot has been removed.
	/// </summary>
	static Transform Fighter (int slot) {
		return Find ("Player " + slot).transform;
	}

	/// <summary>
	/// Prefabs are not in Engine.objects, so only the live copies are counted.
	/// </summary>
	static int Pickups () {
		return Engine.objects.Count (o => Scenes.bonusTags.Contains (o.tag));
	}

	[Fact]
	public void PanelsShowTheirFighterAndEmptySlotsAreRemoved () {
		// Slots 1 and 3 have no fighter; their panels destroy themselves and fighter 1 in Start,
		// and Match's frame removes them.
		Match (new Goku (), null, new Kelly ());
		PlayerPanel panel = Find ("Panel 0").GetComponent<PlayerPanel> ();
		Character goku = GameManager.players [0];
		Assert.Same (panel, goku.panel);
		Assert.Same (goku, Fighter (0).GetComponent<Movement> ().getMeData ());
		Assert.Same (goku, Fighter (0).GetComponent<AttackAlt> ()._meData);
		Assert.Equal ("Goku", panel.nameText.text);
		Assert.Equal (GameManager.playerColors [0], panel.nameText.color);
		Assert.Equal ("Goku", panel.image.sprite.name);
		Assert.Equal ("Energy waves", panel.waveText.text);
		Assert.Equal (GameManager.waveTypesColors [0], panel.waveText.color);
		goku.mana = 30;
		// Update rewrites life and mana each frame with format "0".
		Play ("1");
		Assert.Equal ("Life 100", panel.lifeText.text);
		Assert.Equal ("Mana 30", panel.manaText.text);

		PlayerPanel kelly = Find ("Panel 2").GetComponent<PlayerPanel> ();
		Assert.Equal ("Kelly", kelly.image.sprite.name);
		Assert.Equal ("Physical waves", kelly.waveText.text);
		Assert.Null (Find ("Player 1"));
		Assert.Null (Find ("Panel 1"));
		Assert.Null (Find ("Panel 3"));
	}

	[Fact]
	public void TheAxesStepTheFighterFaceItAndStopItAtTheWalls () {
		Match (new Goku (), new Kelly ());
		Movement movement = Fighter (0).GetComponent<Movement> ();
		movement.Velocity = 2;
		movement.Speed = 3;
		// The axis line itself runs one frame and axes stay set, so this is ten frames in all;
		// with Velocity 2 and Speed 3 the fighter moves 1.05 left, five steps of 0.21.
		Play ("Hor_P0=-1", "9");
		Assert.Equal (-6 - 5 * 0.21, Fighter (0).position.x, 3);
		Assert.Equal (3, Fighter (0).position.y);
		Assert.True (Fighter (0).GetComponent<SpriteRenderer> ().flipX);
		Assert.True (Fighter (0).GetComponent<Animator> ().bools ["isRunning"]);
		Play ("Hor_P0=1", "1");
		Assert.False (Fighter (0).GetComponent<SpriteRenderer> ().flipX);
		Play ("Hor_P0=0");
		Assert.False (Fighter (0).GetComponent<Animator> ().bools ["isRunning"]);

		// The left wall's inner edge is at -9.5 and the fighter is one unit wide.
		Play ("Hor_P0=-1", "2s", "Ver_P0=-1", "9");
		Assert.InRange (Fighter (0).position.x, -9, -8.79);
		Assert.Equal (3 - 5 * 0.21, Fighter (0).position.y, 3);
		float x = Fighter (0).position.x;
		// Ver_P0 stays at -1, so the fighter goes on down 5 more steps while x holds.
		Play ("Hor_P0=0", "9");
		Assert.Equal (x, Fighter (0).position.x);
		Assert.Equal (3 - 10 * 0.21, Fighter (0).position.y, 3);
	}

	[Fact]
	public void FireCostsManaLocksMovementAndPutsARayAheadForTwoSeconds () {
		Match (new Goku (), new Kelly ());
		Character goku = GameManager.players [0];
		// One frame of moving left, then the fighter stands still facing left, so the ray goes
		// left.
		Play ("Hor_P0=-1", "Hor_P0=0");
		float x = Fighter (0).position.x;
		Play ("Fire_P0");
		// 50 - 10 = 40; the extra 0.1 allows for a frame of mana regaining.
		Assert.InRange (goku.mana, 40, 40.1);
		Assert.True (Fighter (0).GetComponent<Movement> ().locked);
		Assert.Contains ("animator trigger: Player 0 attack", Printed ());
		Assert.Contains ("sound played: Wave", Printed ());
		GameObject ray = Find ("Ray");
		Assert.Equal (x - 15.5, ray.transform.position.x, 3);
		Assert.True (ray.GetComponent<SpriteRenderer> ().flipX);

		// A second shot while the fighter is locked costs nothing and the axis does not move it;
		// 31 frames of regaining add at most about 0.52.
		Play ("Fire_P0", "Hor_P0=1", "30");
		Assert.InRange (goku.mana, 40, 40.6);
		Assert.Equal (x, Fighter (0).position.x);
		// The ray is still there 114 frames after the shot frame and gone by 124, around the two
		// seconds of 120 frames.
		Play ("Hor_P0=0", "80");
		Assert.Same (ray, Find ("Ray"));
		Play ("10");
		Assert.Null (Find ("Ray"));

		// 9 is below the cost of 10, so nothing is fired and no lock is set.
		goku.mana = 9;
		Play ("Fire_P0");
		Assert.Null (Find ("Ray"));
		Assert.False (Fighter (0).GetComponent<Movement> ().locked);
	}

	[Fact]
	public void ManaComesBackEachSecondUpTo100 () {
		Match (new Goku (), new Kelly ());
		Character goku = GameManager.players [0];
		// Mana regains about 1 per second: 10 becomes about 11, and 99.5 stops at 100.
		goku.mana = 10;
		Play ("1s");
		Assert.InRange (goku.mana, 10.9, 11.1);
		goku.mana = 99.5f;
		Play ("1s");
		Assert.Equal (100, goku.mana);
	}

	[Fact]
	public void PickupsChangeLifeAndOnlyTheFightersOwnManaColourIsTaken () {
		Match (new Goku (), new Kelly ());
		Character goku = GameManager.players [0];
		goku.life = 50;
		// Dropped on fighter 0's spot, so the collision comes on the next frame: +10 life, then
		// -6.
		Drop ("LifePower", -6, 3);
		Play ("1");
		Assert.Equal (60, goku.life);
		Assert.Contains ("sound played: Bonus", Printed ());
		Drop ("DeathPower", -6, 3);
		Play ("1");
		Assert.Equal (54, goku.life);
		Assert.Contains ("sound played: Malus", Printed ());

		goku.mana = 20;
		// The first fighter fires ENERGY waves; green and red are left lying and yellow gives +13.
		Drop ("GreenMana", -6, 3);
		Drop ("RedMana", -6, 3);
		Play ("1");
		Assert.InRange (goku.mana, 20, 20.1);
		Drop ("YellowMana", -6, 3);
		Play ("1");
		Assert.InRange (goku.mana, 33, 33.1);
		Assert.Equal (new[] { "GreenMana", "RedMana" }, Engine.objects.Where (o => Scenes.bonusTags.Contains (o.tag)).Select (o => o.name));
	}

	[Fact]
	public void BonusesComeFromFourSecondsAndChestsFromTwenty () {
		Match (new Goku (), new Kelly ());
		// With seed 7 nothing comes in the first 3 seconds, one pickup by 4 seconds, and a chest
		// between 19 and 21 seconds, then another 15 seconds later.
		Play ("3s");
		Assert.Equal (0, Pickups ());
		Play ("1s");
		GameObject bonus = Engine.objects.Single (o => Scenes.bonusTags.Contains (o.tag));
		Assert.InRange (bonus.transform.position.x, -8, 8);
		Assert.InRange (bonus.transform.position.y, -4.5, 4.5);
		// The next comes 3 to 6 seconds later, so by 10 seconds there is a second and no third.
		Play ("6s");
		Assert.Equal (2, Scenes.bonusTags.Sum (tag => Times ("created: " + tag)));
		Play ("9s");
		Assert.Equal (0, Times ("created: Chest"));
		Play ("2s");
		Assert.Equal (1, Times ("created: Chest"));
		Play ("15s");
		Assert.Equal (2, Times ("created: Chest"));
	}

	[Fact]
	public void AChestOpensOnTheFirstTouchScattersItsLootAndGoes () {
		Match (new Goku (), new Kelly ());
		// The chest's centre is 0.9 from the fighter's, under the 1 unit at which boxes touch.
		Drop ("Chest", -5.1f, 3);
		Play ("1");
		Assert.Contains ("animator trigger: Chest openChest", Printed ());
		GameObject[] loot = Engine.objects.Where (o => Scenes.bonusTags.Contains (o.tag)).ToArray ();
		Assert.Equal (3, loot.Length);
		double[] angles = loot.Select (o => Math.Atan2 (o.transform.position.y - 3, o.transform.position.x + 5.1) * 180 / Math.PI).ToArray ();
		Assert.Equal (new double[] { 0, 120, -120 }, angles, (a, b) => Math.Abs (a - b) < 0.01);
		Assert.All (loot, o => Assert.Equal (1.8, Math.Sqrt (Math.Pow (o.transform.position.y - 3, 2) + Math.Pow (o.transform.position.x + 5.1, 2)), 3));

		// Leaving and touching again starts a new collision and opens the chest again, but no new
		// loot comes; the chest is gone within two seconds.
		Fighter (0).position = new Vector3 (0, 0, 0);
		Play ("1");
		Fighter (0).position = new Vector3 (-6, 3, 0);
		Play ("1");
		Assert.Equal (2, Times ("animator trigger: Chest openChest"));
		Assert.Equal (3, Pickups ());
		Play ("2s");
		Assert.Null (Find ("Chest"));
	}

	[Fact]
	public void DecorationsFillTheFrameOutsideTheWallsUpToTheirNumber () {
		int all = 0;
		// Each Match loads base again, which removes the last seed's decorations. Every position
		// lies inside the outer box and outside the inner one, and the total over 20 seeds must
		// show at least one decoration.
		for (int seed = 0; seed < 20; seed++) {
			UnityEngine.Random.InitState (seed);
			Match (new Goku ());
			int clouds = Engine.objects.Count (o => o.name == "Cloud");
			int rocks = Engine.objects.Count (o => o.name == "Rock");
			Assert.InRange (clouds, 0, 3);
			Assert.InRange (rocks, 0, 2);
			all += clouds + rocks;
			foreach (Vector3 p in Engine.objects.Where (o => o.name == "Cloud" || o.name == "Rock").Select (o => o.transform.position)) {
				Assert.True (Math.Abs (p.x) <= 12 && Math.Abs (p.y) <= 8);
				Assert.True (Math.Abs (p.x) >= 10.5 || Math.Abs (p.y) >= 6.5);
			}
		}
		Assert.InRange (all, 1, 99);
	}

	[Fact]
	public void AtLifeZeroTheFighterDiesAndATombTakesItsPlace () {
		Match (new Goku (), new Kelly ());
		Character goku = GameManager.players [0];
		// 6 - 6 = 0 life ends the fighter on the next frame; the panel still holds the removed
		// object, whose sprite faded to alpha 0.4.
		goku.life = 6;
		Drop ("DeathPower", -6, 3);
		Play ("1");
		Assert.False (goku.enabled);
		Assert.Equal (1, GameManager.activePlayers);
		Assert.Contains ("animator trigger: Player 0 death", Printed ());
		Assert.Contains ("sound played: Death", Printed ());
		Assert.Contains ("created: tumb at (-6, 3)", Printed ());
		Assert.Contains ("removed: Player 0", Printed ());
		Assert.Equal (0.4f, Find ("Panel 0").GetComponent<PlayerPanel> ().player.GetComponent<SpriteRenderer> ().color.a);
		Assert.Null (Find ("Player 0"));
		Play ("2s");
		Assert.Equal (1, Times ("created: tumb"));
	}

	[Fact]
	public void TheLastFighterLeftIsNamedTwoSecondsLaterAndReturnPlaysAgain () {
		Match (new Goku (), new Kelly ());
		Text winner = Find ("Winner").GetComponent<Text> ();
		// Escape during a match neither quits nor shows the winner.
		Play ("Escape");
		Assert.False (winner.enabled);
		Assert.DoesNotContain ("quit", Printed ());

		GameManager.players [0].life = 6;
		Drop ("DeathPower", -6, 3);
		// The death frame plus 114 more frames leave the winner hidden; 10 more, about two seconds
		// in all, show slot 1's fighter.
		Play ("115");
		Assert.False (winner.enabled);
		Play ("10");
		Assert.True (winner.enabled);
		Assert.Equal ("Kelly", winner.text);
		Assert.Equal (GameManager.playerColors [1], winner.color);
		Assert.Equal ("Kelly", Find ("Winner Picture").GetComponent<Image> ().sprite.name);
		Assert.True (Find ("FinalScreen").GetComponent<Image> ().enabled);

		// Return loads the selection scene and clears GameManager, so a new match starts from no
		// players; Escape still does not quit there.
		Play ("Return");
		Assert.Contains ("scene loaded: Select Players", Printed ());
		Assert.Equal (0, GameManager.activePlayers);
		Assert.Null (GameManager.players [1]);
		Match (new Goku (), new Kelly ());
		Play ("1");
		Play ("Escape");
		Assert.DoesNotContain ("quit", Printed ());
	}
}
