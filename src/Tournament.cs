/*
 * Starts a tournament on click, setting round 1 and a fresh result, then opens player selection.
 */
using UnityEngine;

public class Tournament : MonoBehaviour {
	void OnClick() {
		Environment.gameMode = Environment.GameMode.Tournament;
		Environment.gameRound = 1;
		Environment.gameResult = new Environment.GameResult();
		Application.LoadLevel("SelectPlayer");
	}
}
