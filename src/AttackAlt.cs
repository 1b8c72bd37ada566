/*
 * Fires a player's normal attack: when that player's fire button is pressed, movement is unlocked
 * and mana covers the cost, it spends mana, locks movement through Movement, plays the attack
 * animation and sound, and spawns a ray beside the player, which destroyRay removes later.
 */
using UnityEngine;

public class AttackAlt : MonoBehaviour {

	private Transform _transform;
	public int indexOfMe;
	public Classes.Character _meData;
	private SpriteRenderer _renderer;
	private Animator _animator;
	private AudioSource _effect;
	public GameObject AttackRay;
	public GameObject clone;
	private float time;

	// Use this for initialization
	void Start () {
		_transform = GetComponent<Transform> ();
		_animator = GetComponent<Animator> ();
		_renderer = GetComponent<SpriteRenderer> ();
		_effect = GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {
		
		// flip is -1 when the sprite faces left, so the ray spawns 15.5 units to the left;
		// otherwise it spawns 15.5 units to the right.
		int flip = _renderer.flipX ? -1 : 1;
		if (Input.GetButtonDown ("Fire_P" + (indexOfMe)) && gameObject.GetComponent<Movement>().locked == false && _meData.mana >= _meData.naMana) {
			_meData.doNormalAttack ();
			gameObject.GetComponent<Movement>().lockMove ();
			_animator.SetTrigger("attack");
			_effect.Play();

			AttackRay.GetComponent<SpriteRenderer>().flipX = !(flip == 1);

			float radius = 15.5f;

			clone = Instantiate(AttackRay, new Vector3(_transform.position.x + (flip*radius), _transform.position.y, _transform.position.z), Quaternion.identity) as GameObject;

		}


	}

	public void destroyRay () {

		Destroy (clone);
	}

	public void updateMeData () {

		this._meData = GameManager.getPlayer (indexOfMe);
	}

	
}
