using UnityEngine;

public class MenuMusic : MonoBehaviour {

	AudioSource _menuMusic;

	void Start () {

		_menuMusic = GetComponent<AudioSource> ();

		// The music object survives scene loads, so the menu music keeps playing until StopMusic
		// is called.
		DontDestroyOnLoad (this);
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void StopMusic () {

		_menuMusic.Stop ();

	}
}
