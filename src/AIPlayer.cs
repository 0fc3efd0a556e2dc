/*
 * Sets up the computer-controlled second player: it takes the player-two serve and wait poses,
 * attaches the AI mover and shooter components, then waits or prepares to serve depending on which
 * side serves first.
 */
using UnityEngine;

public class AIPlayer : Player {

	protected override void Start() {
		base.Start();
		ServePosition = Environment.player2StartPositionServe;
		ServeRotation = Environment.player2StartRotation;
		
		WaitPosition = Environment.player2StartPosition;
		WaitRotation = Environment.player2StartRotation;
		
		this.gameObject.AddComponent(typeof(PlayerMoverAI));
		this.gameObject.AddComponent(typeof(PlayerShooterAI));
		
		if(Environment.firstUserServes) {
			Wait();
		} else {
			Preserve();
		}
		movePosition = this.transform.position;
	}	

	public override bool MoveToCenter() {
		return this.MoveTo(Environment.leftField.center);
	}

}
