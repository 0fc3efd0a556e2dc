/*
 * Shared base for both players. It combines a state machine over PlayerState with two flags,
 * moveAllowed and timeToShoot, that gate walking and hitting. Preserve and Wait place a player for
 * the next point and require state None. Serve then runs a coroutine that lifts the player,
 * launches the ball and gives the right to shoot to Opponent. Shoot hits the ball only inside
 * distance bands from Environment and likewise hands timeToShoot over. Update walks toward
 * movePosition while movement is allowed, and controller components call MoveTo, Serve and Shoot.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	public enum PlayerState {
		None, Wait, Preserve, Serve, Shoot, Happy, Sad
	}
	
	PlayerState state;
	/// <summary>
	/// Gates Update's walking and both MoveTo overloads; the serve and shot coroutines switch it
	/// back on when they finish.
	/// </summary>
	bool moveAllowed;
	/// <summary>
	/// True while this player is due to hit next; it is set on the receiver whenever the other
	/// player serves or shoots.
	/// </summary>
	bool timeToShoot;
	
	/// <summary>
	/// Walk target for Update, which idles once within NormalShootDistance of it.
	/// </summary>
	protected Vector3 movePosition;
	public float PlayerSpeed;
	public Ball GameBall;
	
	public Vector3 WaitPosition;
	public Quaternion WaitRotation;
	public Vector3 ServePosition;
	public Quaternion ServeRotation;
	public Player Opponent;
	public AudioPlayer audioPlayer;
	
	public PlayerState State {
		get { return state; }
	}
	
	public bool TimeToShoot {
		get { return timeToShoot; }
	}
	
	/// <summary>
	/// Looping and one-shot modes are set once here. The Win clip is optional, which GoalScored
	/// also checks.
	/// </summary>
	protected virtual void Start () {
		state = PlayerState.None;
		timeToShoot = false;
		moveAllowed = false;
		
		//Prepare animations
		animation["PreServe"].wrapMode = WrapMode.Loop;
		animation["Wait"].wrapMode = WrapMode.Loop;
		
		animation["TopShot"].wrapMode = WrapMode.Once;
		animation["Serve"].wrapMode = WrapMode.Once;
		if(animation["Win"] != null) animation["Win"].wrapMode = WrapMode.Once;
		
		animation["Run"].speed *= 2.0f;
		animation["TopShot"].speed *= 2.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// While moving is allowed and no shot is running, the player faces the field center and
		// heads straight for movePosition.
		if(moveAllowed && state != PlayerState.Shoot) {
			if(Vector3.Distance(transform.position, movePosition) < Environment.NormalShootDistance){
				animation.Play("Wait");
			} else {
				animation.Play("Run", PlayMode.StopAll);
				transform.LookAt(Environment.fieldCenter);
				
				// The normalized direction times deltaTime times speed gives a frame-rate
				// independent step; speed 4 at 0.02 s moves 0.08 units.
				transform.Translate(
					(movePosition - transform.position).normalized * Time.deltaTime * this.PlayerSpeed, 
					Space.World
				);
			}
		} else if(state == PlayerState.None){
			animation.Play("Wait");
		}
	}
	
	/// <summary>
	/// Works only from None, so callers reset first. It puts the player on its serve spot and parks
	/// the ball beside it.
	/// </summary>
	public bool Preserve() {
		if(state == PlayerState.None){
			moveAllowed = false;
			timeToShoot = false;
			state = PlayerState.Preserve;
			transform.position = ServePosition;
			transform.rotation = ServeRotation;
			animation.Play("PreServe");
			// The ball sits 0.1 units closer to z = 0 than the player; a player at z = 5 gets the
			// ball at z = 4.9.
			GameBall.PreServe(transform.position - new Vector3(0,0,Mathf.Sign(transform.position.z))*0.1f);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Valid only after Preserve; StartServe launches the ball with angleZ fixed at 70.
	/// </summary>
	public bool Serve(float angle){
		if(state == PlayerState.Preserve){
			state = PlayerState.Serve;
			animation.Play("Serve");
			StartCoroutine(StartServe(angle, 70.0f));
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Works only from None, and gives this player timeToShoot at once so it can return the serve.
	/// </summary>
	public bool Wait(){ 
		if(state == PlayerState.None){
			moveAllowed = false;
			timeToShoot = true;
			state = PlayerState.Wait;
			transform.position = WaitPosition;
			transform.rotation = WaitRotation;
			animation.Play("Wait");
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Also drops state to None, which cancels a Preserve or Serve state.
	/// </summary>
	public bool AllowMove(){
		moveAllowed = true;
		state = PlayerState.None;
		return true;
	}
	
	/// <summary>
	/// Game calls this on every scoring hit; it leaves timeToShoot untouched.
	/// </summary>
	public bool DisAllowMove(){
		moveAllowed = false;
		state = PlayerState.None;
		return true;
	}
	
	/// <summary>
	/// Maps the 2D y onto world z and keeps the current height. Unlike the 3D overload, it is not
	/// refused during a shot.
	/// </summary>
	public bool MoveTo(Vector2 position){
		if(!moveAllowed) return false;
		
		movePosition = new Vector3(position.x, this.transform.position.y, position.y);
		return true;
	}
	
	public bool MoveTo(Vector3 position){
		if(!moveAllowed || state == PlayerState.Shoot) return false;
		
		movePosition = position;
		return true;
	}
	
	/// <summary>
	/// The base version does nothing and returns true; UserPlayer overrides it.
	/// </summary>
	public virtual bool MoveToCenter(){ //Return to center (after throw ball, etc)
		return true;
	}
	
	// angle: horizontal ball shoot direction
	public bool Shoot(float angle){
		// The ball's distance picks the outcome. Under NotShootDistance is a miss that passes the
		// turn, under HardShootDistance hits the ball, and anything farther is refused with state
		// back to None.
		if(!timeToShoot) return false;
		
		float dist = GameBall.distance2DFrom(transform);
		
		// A negative distance refuses the shot without changing state.
		if(dist < 0) return false;
		
		state = PlayerState.Shoot;
		// TopShot plays before the band check, so a miss or a too-far ball still shows the swing.
		animation.Play("TopShot");
		if(dist < Environment.NotShootDistance){
			timeToShoot = false;
			// Opponent's private fields are reachable because C# access is per class, not per
			// instance.
			Opponent.timeToShoot = true;
			state = PlayerState.None;
			return false;
		} else if(dist < Environment.NormalShootDistance){
			moveAllowed = false;
			timeToShoot = false;
			Opponent.timeToShoot = true;
			StartCoroutine(StartShoot(angle, 30.0f));
			return true;
		} else if(dist < Environment.HardShootDistance){
			moveAllowed = false;
			timeToShoot = false;
			Opponent.timeToShoot = true;
			StartCoroutine(StartShoot(angle, 30.0f));
			return true;
		}
		
		state = PlayerState.None;
		return false;
	}
	
	/// <summary>
	/// Only clears state and movement and stops animations; Preserve or Wait positions the player
	/// afterwards.
	/// </summary>
	public void ResetPosition(){
		state = PlayerState.None;
		moveAllowed = false;
		animation.Stop();
	}
	
	/// <summary>
	/// Any state except Happy and Sad switches to Happy, so a repeated call does not restart the
	/// animation. Without a Win clip, Walk plays.
	/// </summary>
	public void GoalScored(){
		moveAllowed = false;
		bool animShow = false;
		if(state == PlayerState.None || 
		   state == PlayerState.Wait ||
           state == PlayerState.Preserve ||
           state == PlayerState.Serve ||
           state == PlayerState.Shoot){
			state = PlayerState.Happy;
			animShow = true;
		}
		if(!animShow) return;
		if(animation["Win"] != null){
			animation.Play("Win", PlayMode.StopAll);
		} else {
			animation.Play("Walk", PlayMode.StopAll);
		}
	}
	
	public void GoalReceived(){
	}
	
	/// <summary>
	/// Launches the ball at once, then frees this player to move after 0.2 s.
	/// </summary>
	IEnumerator StartShoot(float angle, float angleZ){
		GameBall.Shoot(transform.rotation, angle, angleZ, true);
		yield return new WaitForSeconds(0.2f);
		moveAllowed = true;
		state = PlayerState.None;
	}
	
	/// <summary>
	/// The receiver gets timeToShoot before the ball moves. The server rises 20 × 0.0125 = 0.25
	/// units, releases the ball, and drops 10 × 0.025 = 0.25 units back.
	/// </summary>
	IEnumerator StartServe(float angle, float angleZ){
		timeToShoot = false;
		Opponent.timeToShoot = true;
		GameBall.Serve();
		yield return new WaitForSeconds(0.1f);
		
		for(int i = 0; i < 20; i++) {
			yield return new WaitForSeconds(0.025f);
			transform.Translate(0.0125f * Vector3.up);
		}
		
		GameBall.Shoot(transform.rotation, angle, angleZ, false);
		// The opponent may start moving only once the ball is in flight.
		Opponent.moveAllowed = true;
		
		for(int i = 0; i < 10; i++) {
			yield return new WaitForSeconds(0.005f);
			transform.Translate(0.025f * Vector3.down);
		}
		moveAllowed = true;
		state = PlayerState.None;
	}
	
	/// <summary>
	/// Waits, re-measuring each pass, while the ball is farther than HardShootDistance but within
	/// three times it. It then applies Shoot's bands without the too-far branch.
	/// </summary>
	IEnumerator ShootCont(float angle){
		float dist = GameBall.distance2DFrom(transform);
		while(dist > Environment.HardShootDistance && 
			dist <= 3.0f * Environment.HardShootDistance){
			Debug.Log("HELLO");
			yield return new WaitForSeconds(0.001f);
			dist = GameBall.distance2DFrom(transform);
		}
		
		if(dist < Environment.NotShootDistance){
			timeToShoot = false;
			Opponent.timeToShoot = true;
			state = PlayerState.None;
		} else if(dist < Environment.NormalShootDistance){
			moveAllowed = false;
			timeToShoot = false;
			Opponent.timeToShoot = true;
			StartCoroutine(StartShoot(angle, 30.0f));
		} else if(dist < Environment.HardShootDistance){
			moveAllowed = false;
			timeToShoot = false;
			Opponent.timeToShoot = true;
			StartCoroutine(StartShoot(angle, 30.0f));
		}
	}
}
