/*
 * Quits the application when this object receives a click.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
	void OnClick () {
		Application.Quit();
	}
}
