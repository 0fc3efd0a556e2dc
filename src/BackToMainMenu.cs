/*
 * Loads the MainMenu scene when this object is clicked or when Escape is pressed.
 */
using UnityEngine;

public class BackToMainMenu : MonoBehaviour {
	void OnClick () {
		Application.LoadLevel("MainMenu");
	}
	
	void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
           Application.LoadLevel("MainMenu");
        }
    }
}
