using UnityEngine;

public class GameStart : MonoBehaviour {

	public Animator fadeAnimator;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Any key sets the fade trigger again every time it is pressed.
		if (Input.anyKeyDown) {

			fadeAnimator.SetTrigger ("fade");
		}
	}
}
