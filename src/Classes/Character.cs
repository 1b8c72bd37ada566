/*
 * Holds one fighter's stats and running life and mana, reached by the scene scripts through
 * GameManager.players. Life is capped at its starting value and mana at 100; life at or below zero
 * calls death, which updates the panel, disables the character and lowers
 * GameManager.activePlayers.
 */
using UnityEngine;

namespace Classes {
	public class Character {

		public float naMana;
		public string name;
		public float normalAtk;
		public float specialAtk;
		public float life = 100;
		public float mana = 50;
		float initialLife;
		public WaveType type;
		public int imageReferenceInArray;
		public PlayerPanel panel;
		public float attackDelay;
		public float waitBetweenAttacks;

		public bool enabled = true;

		public Character (string name, float naMana, float normalAttack, float specialAttack, WaveType type, int imageRef, float attackDelay, float waitBetweenAttacks) {

			this.name = name;
			this.naMana = naMana;
			this.normalAtk = normalAttack;
			this.specialAtk = specialAttack;
			// initialLife copies life's default of 100 so increaseLifeBy can cap healing there.
			this.initialLife = life;
			this.type = type;
			this.imageReferenceInArray = imageRef;
			this.attackDelay = attackDelay;
			this.waitBetweenAttacks = waitBetweenAttacks;
		}

		public void decreaseLifeBy (float decrease) {

			life -= decrease;

			if (life <= 0)
				death ();
		}

		public void increaseLifeBy (float increase) {

			// Example: life 90 healed by 20 fails 90 <= 80, so life is set to 100 rather than 110.
			if (life <= (this.initialLife - increase))
				life += increase;
			else {
				life = initialLife;
			}
		}

		void death () {

			panel.death ();
			this.enabled = false;
			GameManager.activePlayers--;

		}

		public void doNormalAttack () {

			this.mana -= naMana;
		}


		public void doSpecialAttack () {

			this.mana = 0;
		}
		public void increaseManaBy (float increase) {

			if (mana + increase < 100)
				mana += increase;
			else {
				mana = 100;
			}
		}
	}
	
}
