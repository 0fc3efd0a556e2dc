/*
 * Each physics step, steers the player toward the ball's predicted hit point when it is this
 * player's turn. Otherwise it calls MoveToCenter.
 */
using UnityEngine;

public class PlayerMoverAI : MonoBehaviour {
	Player player;
	Ball gameBall;
	
	void Start () {
		player = (Player)GetComponent(typeof(Player));
		gameBall = player.GameBall;
	}
	
	void FixedUpdate(){
		if(player.TimeToShoot){
			// Points outside the field or in the other half are skipped, leaving the previous
			// target.
			if(!Environment.inField(gameBall.PredictedHit))
				return;
			if(Environment.inLeftField(player.transform.position) && !Environment.inLeftField(gameBall.PredictedHit))
				return;
			if(Environment.inRightField(player.transform.position) && !Environment.inRightField(gameBall.PredictedHit))
				return;

			float dist = gameBall.distance2DFrom(player.transform);
			player.MoveTo(gameBall.PredictedHit);
			if(dist >= 0.0f && dist < Environment.HardShootDistance){
				gameBall.PauseBall();
			}
		} else {
			player.MoveToCenter();
		}
	}
}
