/*
 * Counts frames and shows the count whenever more than one second has passed since the last
 * whole-second mark.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

	private float time;
	private int frame;
	
	void Update () {
		frame++;
		if(Time.time - time > 1.0f) {
			guiText.text = "FPS : " + frame;
			frame = 0;
			time = Mathf.Floor(Time.time);
		}
	}
}
