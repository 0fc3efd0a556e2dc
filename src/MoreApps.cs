/*
 * Opens the url field in the system browser when this object is clicked.
 */
using UnityEngine;

public class MoreApps : MonoBehaviour {
	public string url = "http://www.games-studio.example";
	void OnClick () {
		Application.OpenURL(url);
	}
}
