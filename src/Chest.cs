/*
 * A chest that opens when a player touches it, scatters its bonuses in a circle around itself
 * once, and destroys itself 2 seconds after opening.
 */
using UnityEngine;

public class Chest : MonoBehaviour {

	private Animator _animator;
	public int numberOfBonusSpawned;
	public GameObject[] bonusesContained;

	private const float RADIUS = 1.8f;
	private const int TIME_TO_DESTROY_CHEST = 2;

	private bool opened;
	private float openingTime;

	// Use this for initialization
	void Start () {

		_animator = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (opened && Time.time - openingTime >= TIME_TO_DESTROY_CHEST)
			Destroy (gameObject);
	}

	void OnCollisionEnter2D (Collision2D other) {
	
		if (other.collider.gameObject.CompareTag ("Player")) {
			_animator.SetTrigger ("openChest");

			// opened guards the spawn, so later touches only retrigger the opening animation.
			if (!opened) {
				opened = true;
				openingTime = Time.time;

				int i = 0;
				int angle = 0;

				while (i < numberOfBonusSpawned) {

					Instantiate (bonusesContained[Random.Range(0, bonusesContained.Length)], new Vector3 (transform.position.x + (float) (System.Math.Cos (angle * Mathf.Deg2Rad) * RADIUS), 
						transform.position.y + (float) (System.Math.Sin (angle * Mathf.Deg2Rad) * RADIUS), 1), Quaternion.identity);
					i++;
					// The angle step is an integer division: 4 bonuses sit 90 degrees apart, each
					// 1.8 units from the chest centre.
					angle += 360 / numberOfBonusSpawned;
				}
			}
		}
	}

}
