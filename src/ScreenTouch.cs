/*
 * Turns a swipe into a clamped aim angle. Touches or mouse clicks record start and end points and
 * set a one-shot flag, while touches that begin or end on the pause button go to that button
 * instead.
 */
using UnityEngine;

public class ScreenTouch : MonoBehaviour {

	private Vector2 begPos;
	private Vector2 endPos;
	private bool hasTouch = false;
	
	private Pause pauseButton;
	
	void Start () {
		pauseButton = GameObject.Find("PauseButton").GetComponent<Pause>();
	}
	
	void Update () {
		foreach (Touch t in Input.touches) {
			if (t.phase == TouchPhase.Began) {
				if (pauseButton.guiTexture.HitTest(t.position)) {
					pauseButton.MouseDown();
				}
				else {
					begPos = t.position;
				}
			}
			else if (t.phase == TouchPhase.Ended) {
				if (pauseButton.guiTexture.HitTest(t.position)) {
					pauseButton.MouseUp();
				}
				else {
					endPos = t.position;
					hasTouch = true;
				}
			}
		}
	}
	
	void OnMouseDown () {
		begPos = Input.mousePosition;
	}
	
	void OnMouseUp () {
		endPos = Input.mousePosition;
		hasTouch = true;
	}
	
	public bool HasTouch {
		get {
			if (hasTouch == true) {
				// Reading clears the flag, so each swipe reports true once.
				hasTouch = false;
				return true;
			}
			return false;
		}
	}
	
	public float TouchAngle {
		get {
			float deltaAngle = Vector2.Angle(endPos-begPos, Vector2.up);
			// Rightward swipes keep a positive angle: straight right gives 90, then 60 after
			// dividing by 1.5, then 45 after clamping.
			if (Vector3.Cross(endPos-begPos, Vector2.up).z < 0)
		        deltaAngle = -deltaAngle;
			
			deltaAngle /= 1.5f;
			
			if (deltaAngle > 45) deltaAngle = 45;
			if (deltaAngle < -45) deltaAngle = -45;
			return deltaAngle;
		}
	}
}
