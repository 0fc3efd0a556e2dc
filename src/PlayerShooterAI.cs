/*
 * Serves as soon as the player is in Preserve. When it is the player's turn, it shoots once the
 * ball is within HardShootDistance and less than 0.2 above the player.
 */
using UnityEngine;

public class PlayerShooterAI : MonoBehaviour {
	Player player;
	Ball gameBall;
	
	void Start () {
		player = (Player)GetComponent(typeof(Player));
		gameBall = player.GameBall;
	}
	
	void FixedUpdate(){
		if(player.State == Player.PlayerState.Preserve){
			
			// Integer Range excludes 25, so the angle is 15 to 24 with a random sign.
			player.Serve(Mathf.Sign(0.5f - Random.value) * Random.Range(15,25));
		
		}else if(player.TimeToShoot){
			float dist = gameBall.distance2DFrom(player.transform);
			
			if(dist >= 0.0f && dist < Environment.HardShootDistance){
				if(player.GameBall.transform.position.y - player.transform.position.y < 0.2f){
					player.Shoot(Mathf.Sign(0.5f - Random.value) * Random.Range(15,25));
				}
			}
		}
	}
}
