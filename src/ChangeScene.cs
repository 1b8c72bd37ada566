using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Public so a UI Button's OnClick can call it from the Inspector.
    /// </summary>
    public void changeScene()
    {
        // The name must match a scene added to the build settings exactly, or the load fails at
        // runtime.
        SceneManager.LoadScene("Select Players");
    }
}
