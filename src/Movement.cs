/*
 * Moves one player's character inside the arena walls and handles pickups, mana regeneration and
 * death. Start finds the four bound objects by name and turns each into the coordinate of its
 * inner edge. Update reads that player's axes, steps the sprite only while the next position keeps
 * its collider inside those edges, and tracks the short lock that lockMove sets after an attack.
 * _meData must refer to a character before Update runs, since every frame reads it.
 */
using UnityEngine;
using System.Collections;

public class Movement : MonoBehaviour {

	public int Velocity = 1;
	public int Speed = 1;
	public float speedManaRecover = 1;

	private Transform _transform;

	public AudioClip DeathAudioClip;	/* AUDIO EFFECT */
	public AudioClip BonusClip;
	public AudioClip MalusClip;

	AudioSource deathObj;

	private int frameSkipped = 0;

	private SpriteRenderer _renderer;
	private Animator _animator;

	public Classes.Character _meData;

	private AudioSource _audioSource;

	public int indexOfMe;

	public GameObject tombObj;


	// Arena limits
	Transform LeftBound;
	Transform RightBound;
	Transform BottomBound;
	Transform UpperBound;

	float upperBoundLevel;
	float lowerBoundLevel;
	float rightBoundLevel;
	float leftBoundLevel;

 	/// <summary>
 	/// Set by lockMove when an attack fires; blocks movement input until 0.7 seconds have passed
 	/// since time.
 	/// </summary>
 	public bool locked;

	float time;

	BoxCollider2D _collider;

	float ratio = 0.07f;

	public Classes.Character getMeData () {

		return _meData;
	}

	void Start () {

		_transform = GetComponent<Transform>();
		_collider = GetComponent<BoxCollider2D> ();

		_renderer = GetComponent<SpriteRenderer> ();
		_animator = GetComponent<Animator> ();
		_audioSource = gameObject.AddComponent<AudioSource> ();


		BonusClip = Resources.Load ("Bonus") as AudioClip;

		deathObj = GameObject.Find ("DeathPlayer").GetComponent<AudioSource>();

		DeathAudioClip = Resources.Load ("Death") as AudioClip;
		MalusClip = Resources.Load ("Malus") as AudioClip;

		Debug.Log (BonusClip != null);

		LeftBound = GameObject.Find ("Left Bound").GetComponent<Transform>();
		RightBound = GameObject.Find ("Right Bound").GetComponent<Transform>();
		BottomBound = GameObject.Find ("Bottom Bound").GetComponent<Transform>();
		UpperBound = GameObject.Find ("Upper Bound").GetComponent<Transform>();

		// Each level is the wall's inner face, its centre minus or plus half its scale; for
		// example, an upper wall at y 10 with scale y 2 gives 9.
		upperBoundLevel = UpperBound.position.y - UpperBound.localScale.y / 2;
		lowerBoundLevel = BottomBound.position.y + BottomBound.localScale.y / 2;
		rightBoundLevel = RightBound.position.x - RightBound.localScale.x / 2;
		leftBoundLevel = LeftBound.position.x + LeftBound.localScale.x / 2;

	}
	
	// Update is called once per frame
	void Update () {

		if (_meData.enabled) {

			if (!locked) {

				// Input axes are named after AttackAlt's indexOfMe, for example Hor_P1 and Ver_P1
				// for index 1.
				float deltaV = Input.GetAxis ("Ver_P" + gameObject.GetComponent<AttackAlt> ().indexOfMe);
				float deltaH = Input.GetAxis ("Hor_P" + gameObject.GetComponent<AttackAlt> ().indexOfMe);



				if (deltaV != 0 || deltaH != 0) {


					// frameSkipped throttles movement: with Velocity 3 the sprite steps on every
					// third frame of held input, so a higher Velocity means slower movement.
					frameSkipped++;

					if (frameSkipped >= this.Velocity) {

						frameSkipped = 0;

						_animator.SetBool ("isRunning", true);

						float directionH = Mathf.Sign (deltaH);
						float directionV = Mathf.Sign (deltaV);

						if (directionH == 1)
							_renderer.flipX = false;
						else
							_renderer.flipX = true;

						// Each step moves a fixed 0.07 * Speed per axis using the sign of the
						// input, not its size; Mathf.Sign returns 1 for 0, so the deltaH and
						// deltaV checks below keep an idle axis still.
						float newXPosition = _transform.position.x + directionH * ratio * this.Speed;
						float newYPosition = _transform.position.y + directionV * ratio * this.Speed;

						_transform.position = new Vector3 (
							deltaH != 0 && checkBoundsHor (newXPosition) ? newXPosition : _transform.position.x,
							deltaV != 0 && checkBoundsVer (newYPosition) ? newYPosition : _transform.position.y,
							_transform.position.z);
					}
				} else
					_animator.SetBool ("isRunning", false);
			} else {

				if (Time.time - time >= 0.7f)
					locked = false;
			}
			// The ray of the last shot is removed 2 seconds after it, when movement is free again.
			if (Time.time - time >= 2) {
				gameObject.GetComponent<AttackAlt> ().destroyRay ();
			}

		}
		// Mana regenerates at speedManaRecover per second, even outside the enabled check, and
		// increaseManaBy caps it at 100.
		_meData.increaseManaBy (Time.deltaTime * speedManaRecover);
	}


	bool checkBoundsHor (float x) {		// booleana per verificare la condizione al bordo in orizzontale

		Vector2 colliderSize = _collider.size;
		Vector2 localScale = _transform.localScale;
		// offset is half the scaled collider width; for example, size 1 and scale 2 give 1, so x
		// must lie more than 1 unit inside each wall.
		float offset = ((colliderSize.x * localScale.x) / 2);
		return (x - offset > leftBoundLevel && x + offset < rightBoundLevel);
	}

	bool checkBoundsVer (float y) {		// booleana per verificare la condizione al bordo in verticale

		Vector2 colliderSize = _collider.size;
		Vector2 localScale = _transform.localScale;
		float offset = ((colliderSize.y * localScale.y) / 2);
		return (y - offset > lowerBoundLevel && y + offset < upperBoundLevel);
	}

	public void lockMove () {
		this.time = Time.time;
		this.locked = true;
	}

	public void updateMeData () {
		this._meData = GameManager.getPlayer (indexOfMe);
	}

	void OnCollisionEnter2D (Collision2D other) {

		// Life and death pickups affect any player; each mana pickup is taken only by the matching
		// wave type, and other players leave it in place.
		if (other.gameObject.CompareTag ("LifePower")) {
			_meData.increaseLifeBy (Classes.PowerUpConstants.LIFE_POWER);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (BonusClip, 1f);

		} else if (other.gameObject.CompareTag ("DeathPower")) {
			_meData.decreaseLifeBy (Classes.PowerUpConstants.DEATH_POWER);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (MalusClip, 1f);
		} else if (other.gameObject.CompareTag ("GreenMana") && _meData.type == Classes.WaveType.PHYSICAL) {
			_meData.increaseManaBy (Classes.PowerUpConstants.GREEN_MANA);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (BonusClip, 1f);
		} else if (other.gameObject.CompareTag ("RedMana") && _meData.type == Classes.WaveType.MUSIC) {
			_meData.increaseManaBy (Classes.PowerUpConstants.RED_MANA);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (BonusClip, 1f);
		} else if (other.gameObject.CompareTag ("YellowMana") && _meData.type == Classes.WaveType.ENERGY) {
			_meData.increaseManaBy (Classes.PowerUpConstants.YELLOW_MANA);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (BonusClip, 1f);
		}
	}
		
	public void death () {

		_animator.SetTrigger ("death");
		// The sprite is faded to 40% opacity before the tomb coroutine plays the death sound,
		// leaves a tomb object and destroys this player.
		_renderer.color = new Color (1, 1, 1, 0.4f);
		StartCoroutine (tomb ());

	}

	IEnumerator tomb () {

		while (true) {

			deathObj.PlayOneShot (DeathAudioClip);

			Instantiate (Resources.Load ("tumb"), _transform.position, Quaternion.identity);
			Destroy (gameObject);
			yield return new WaitForSeconds (1);
		}

	}

}
