/*
 * Moves this object every frame to the GameBall object's PredictedHit position.
 */
using UnityEngine;

public class HitPredict : MonoBehaviour {
	void Update () {
		transform.position = GameObject.Find("GameBall").GetComponent<Ball>().PredictedHit;
	}
}
