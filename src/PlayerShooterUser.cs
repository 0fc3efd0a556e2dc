/*
 * Turns screen touches into the user's serve and shots. Start creates a full-screen ScreenTouch
 * object; in Preserve, any touch serves at its angle. When it is the user's turn, the latest touch
 * angle is remembered until the ball is close and low enough to hit.
 */
using UnityEngine;

public class PlayerShooterUser : MonoBehaviour {
	Player player;
	ScreenTouch screenTouch;
	Ball gameBall;
	bool lastExists;
	float lastAngle;
	
	// Use this for initialization
	void Start () {
		GameObject screenTouchObj = new GameObject("TouchScreen");
		screenTouchObj.transform.position = new Vector3(0.5f, 0.5f, 0.0f);
		screenTouchObj.AddComponent(typeof(GUITexture));
		screenTouchObj.AddComponent(typeof(ScreenTouch));
		screenTouch = screenTouchObj.GetComponent<ScreenTouch>();
		player = (Player)gameObject.GetComponent(typeof(Player));
		gameBall = player.GameBall;
		lastAngle = 0.0f;
		lastExists = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(player.State == Player.PlayerState.Preserve){
			if(screenTouch.HasTouch){
				player.Serve(screenTouch.TouchAngle);
			}
		
		}else if(player.TimeToShoot){
			if(screenTouch.HasTouch){
				// A touch made before the ball arrives is kept in lastAngle, so an early tap still
				// counts.
				lastExists = true;
				lastAngle = screenTouch.TouchAngle;
			}
			float dist = gameBall.distance2DFrom(player.transform);
			
			if(dist >= 0.0f && dist < Environment.HardShootDistance){
				// 0.2 limits how far the ball may be above the player. Without a stored touch no
				// shot is tried, and each stored touch is used for at most one shot.
				if(player.GameBall.transform.position.y - player.transform.position.y < 0.2f && lastExists){
					player.Shoot(lastAngle);
					lastExists = false;
				}
			}
		}
	}
}
