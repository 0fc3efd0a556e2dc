/*
 * On click, selects timed exhibition mode and opens player selection.
 */
using UnityEngine;

public class ExhibitionTime : MonoBehaviour {
	void OnClick() {
		Environment.gameMode = Environment.GameMode.ExhibitionTime;
		Application.LoadLevel("SelectPlayer");
	}
}
