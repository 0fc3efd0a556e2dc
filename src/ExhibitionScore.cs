/*
 * On click, selects score-limited exhibition mode and opens player selection.
 */
using UnityEngine;

public class ExhibitionScore : MonoBehaviour {
	void OnClick() {
		Environment.gameMode = Environment.GameMode.ExhibitionScore;
		Application.LoadLevel("SelectPlayer");
	}
}
