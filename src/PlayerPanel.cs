using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel of one player slot in the match: it hands the slot's fighter its character and shows
/// the character's name, picture, wave type, life and mana.
/// </summary>
public class PlayerPanel : MonoBehaviour {

	// The fighters' pictures, by Character.imageReferenceInArray.
	public Sprite[] characterImages;
	public int indexOfMe;
	public GameObject player;

	public Text nameText;
	public Image image;
	public Text waveText;
	public Text lifeText;
	public Text manaText;

	Classes.Character _meData;

	void Start () {

		_meData = GameManager.getPlayer (indexOfMe);

		// An empty slot has no fighter in the match.
		if (_meData == null) {
			Destroy (player);
			Destroy (gameObject);
			return;
		}

		_meData.panel = this;
		player.GetComponent<Movement> ().updateMeData ();
		player.GetComponent<AttackAlt> ().updateMeData ();

		nameText.text = _meData.name;
		nameText.color = GameManager.playerColors [indexOfMe];
		image.sprite = characterImages [_meData.imageReferenceInArray];

		int wave = GameManager.waveTypesIndexes [_meData.type];
		waveText.text = GameManager.waveTypesNames [wave];
		waveText.color = GameManager.waveTypesColors [wave];
	}

	void Update () {

		lifeText.text = "Life " + _meData.life.ToString ("0");
		manaText.text = "Mana " + _meData.mana.ToString ("0");
	}

	public void death () {

		player.GetComponent<Movement> ().death ();
	}
}
