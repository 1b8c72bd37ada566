/*
 * Spawns pickups at random points in the arena: bonuses start 4 seconds after Start and chests 20
 * seconds after, each through an endless coroutine that spawns one object and then waits. The
 * started flags make Update launch each coroutine only once.
 */
using UnityEngine;
using System.Collections;

public class BonusManager : MonoBehaviour {

	private const int INITIAL_BONUS_DELAY = 4;
	private const int INITIAL_CHEST_DELAY = 20;
	public float bonusSpawnFrequency;
	public GameObject[] bonuses;
	public GameObject chestObj;

	public float arenaHorLimit;
	public float arenaVerLimit;

	public float arenaHorLimitChest;
	public float arenaVerLimitChest;

	public float minSpawnInterval;
	public float maxSpawnInterval;
	public float chestSpawnInterval;

	private bool bonusSpawnStarted;
	private bool chestSpawnStarted;
	private float initTime;

	// Use this for initialization
	void Start () {
		
		initTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		if (Time.time - initTime >= INITIAL_BONUS_DELAY && !bonusSpawnStarted) {

			bonusSpawnStarted = true;

			StartCoroutine (bonus ());
		}

		if (Time.time - initTime >= INITIAL_CHEST_DELAY && !chestSpawnStarted) {

			chestSpawnStarted = true;

			StartCoroutine (chest ());
		}

	
	}

	IEnumerator bonus () {

		while (true) {

			spawnBonus ();

			// Each wait is drawn anew between minSpawnInterval and maxSpawnInterval, so bonuses
			// come at an irregular rhythm, while chests use the fixed chestSpawnInterval.
			yield return new WaitForSeconds (Random.Range (minSpawnInterval, maxSpawnInterval));

		}

	}

	void spawnBonus () {

		// A random prefab from bonuses is placed inside the rectangle spanning -arenaHorLimit to
		// arenaHorLimit and -arenaVerLimit to arenaVerLimit, at z 1.
		Instantiate (bonuses[Random.Range(0, bonuses.Length)], new Vector3 (Random.Range(-arenaHorLimit, arenaHorLimit), Random.Range(-arenaVerLimit, arenaVerLimit), 1), Quaternion.identity);
	}

	IEnumerator chest () {

		while (true) {

			spawnChest ();

			yield return new WaitForSeconds (chestSpawnInterval);

		}

	}

	void spawnChest () {

		Instantiate (chestObj, new Vector3 (Random.Range(-arenaHorLimitChest, arenaHorLimitChest), Random.Range(-arenaVerLimitChest, arenaVerLimitChest), 1), Quaternion.identity);
	}
}
