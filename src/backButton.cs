/*
 * Maps Escape by scene: it quits from MainMenu, and returns to MainMenu from SelectPlayer or from
 * any scene whose name contains Stadium.
 */
using UnityEngine;

public class backButton : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		if (Application.loadedLevelName == @"MainMenu" && Input.GetKeyDown(KeyCode.Escape)) {
				Application.Quit();
		}
		
		if (Application.loadedLevelName == @"SelectPlayer" && Input.GetKey(KeyCode.Escape)) {
				Application.LoadLevel("MainMenu");
		}
		
		if (Application.loadedLevelName.Contains("Stadium") && Input.GetKey(KeyCode.Escape)) {
				Application.LoadLevel("MainMenu");
		}
	}
}
