/*
 * Runs between tournament matches. After a loss it announces elimination; otherwise it announces
 * the next round and opponent, or victory once gameRound passes gameLastRound. It then loads the
 * next scene after five seconds.
 */
using UnityEngine;
using System.Collections;

public class TournamentState : MonoBehaviour {
	GUIText state;
	public AudioSource AudioPlayer;
	public AudioClip WinSound;

	
	void Start () {
		state = gameObject.GetComponent<GUIText>();
		// On the first round this result is the fresh one from Tournament. Afterwards it is the
		// last match's score, because Game replaces it each match.
		if(Environment.gameResult.LostScore()){
			guiText.text = "You lose the tournament";
			StartCoroutine(StartLoading("MainMenu"));
		} else {
			string msg;
			if(Environment.gameRound < Environment.gameLastRound){
				msg = "Round " + Environment.gameRound;
			} else if(Environment.gameRound == Environment.gameLastRound){
				msg = "Final Round";
			} else {
				guiText.text = "Congratulations" + System.Environment.NewLine + "You Win the tournament";
				AudioPlayer.clip = WinSound;
				AudioPlayer.Play();
				StartCoroutine(StartLoading("MainMenu"));
				return;
			}
			msg += System.Environment.NewLine;
			// opponents is indexed from zero, so round 1 faces opponents[0].
			msg += Environment.userPlayer + " vs " + Environment.opponents[Environment.gameRound-1];
			// oppPlayer is set here so the Stadium scene's Game spawns this opponent.
			Environment.oppPlayer = Environment.opponents[Environment.gameRound-1];
			guiText.text = msg;
			StartCoroutine(StartLoading("Stadium"));
		}
	}
	
	IEnumerator StartLoading(string level){
		yield return new WaitForSeconds(5.0f);
        Application.LoadLevel(level);
	}
}
