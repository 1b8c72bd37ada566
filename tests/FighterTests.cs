/*
 * Checks the five fighter classes' fixed stats and the life and mana rules on plain objects, with
 * no scene or engine. The second half runs calls on one fighter in order, each assertion resting
 * on the state the calls before it left.
 */
using System.Linq;
using Classes;
using Xunit;

public class FighterTests {

	[Fact]
	public void FightersHaveFixedStatsAndKeepTheRulesOfLifeAndMana () {
		Character[] all = { new Goku (), new Tesla (), new Mercalli (), new Kelly (), new Deadmau5 () };
		Assert.Equal (new[] { "Goku", "Tesla", "Mercalli", "Kelly", "Deadmau5" }, all.Select (c => c.name));
		Assert.Equal (new[] { WaveType.ENERGY, WaveType.ENERGY, WaveType.PHYSICAL, WaveType.PHYSICAL, WaveType.MUSIC }, all.Select (c => c.type));
		Assert.Equal (new float[] { 10, 6, 7, 9, 4 }, all.Select (c => c.naMana));
		// Each fighter's index into the picture array, so the first fighter here shows picture 3.
		Assert.Equal (new[] { 3, 0, 2, 4, 1 }, all.Select (c => c.imageReferenceInArray));

		Character kelly = all [3];
		// Life starts at 100 and stays within 0 to 100: 100 - 30 = 70, 70 + 20 = 90, then 90 + 20
		// is capped at 100.
		kelly.decreaseLifeBy (30);
		Assert.Equal (70, kelly.life);
		kelly.increaseLifeBy (20);
		Assert.Equal (90, kelly.life);
		kelly.increaseLifeBy (20);
		Assert.Equal (100, kelly.life);

		// Mana starts at 50, so 50 + 45 = 95, capped at 100. A normal attack costs naMana, 100 - 9
		// = 91, and a special attack empties it.
		kelly.increaseManaBy (45);
		Assert.Equal (95, kelly.mana);
		kelly.increaseManaBy (10);
		Assert.Equal (100, kelly.mana);
		kelly.doNormalAttack ();
		Assert.Equal (91, kelly.mana);
		kelly.doSpecialAttack ();
		Assert.Equal (0, kelly.mana);
	}
}
