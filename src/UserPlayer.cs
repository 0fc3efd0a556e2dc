/*
 * On start, takes serve and wait spots from Environment's player1 settings and attaches the AI
 * mover and touch shooter. It then serves or waits according to firstUserServes.
 */
using UnityEngine;

public class UserPlayer : Player {
	protected override void  Start () {
		base.Start ();
		ServePosition = Environment.player1StartPositionServe;
		ServeRotation = Environment.player1StartRotation;
		
		WaitPosition = Environment.player1StartPosition;
		WaitRotation = Environment.player1StartRotation;
		
		gameObject.AddComponent(typeof(PlayerMoverAI));
		gameObject.AddComponent(typeof(PlayerShooterUser));
		
		//Preserve/Wait
		if(Environment.firstUserServes) {
			Preserve();
		} else {
			Wait();
		}
		
		// The walk target starts at the placed position, so Update has no stale target.
		movePosition = transform.position;
	}
	
	public override bool MoveToCenter(){ //Return to center (after throw ball, etc)
		// rightField.center is a Vector2, so this uses the overload that maps its y onto world z.
		return MoveTo(Environment.rightField.center);
	}
}
