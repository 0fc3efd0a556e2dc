/*
 * Counts down from Environment.gameTime in whole seconds, shows the time as 0M:SS, and reports
 * when the count reaches zero.
 */
using UnityEngine;

public class GameTime : MonoBehaviour {
	int lastTime;
	int TimeCounter;
	void Start(){
		lastTime = (int)Mathf.Floor(Time.time);
		TimeCounter = Environment.gameTime;
	}
	
	void OnGUI() {
		// Minutes get one leading zero and seconds are padded, so 75 seconds shows as 01:15.
		guiText.text = "0" + 
			(TimeCounter / 60).ToString() + 
			":" +
			(((TimeCounter % 60) < 10) ? "0" + (TimeCounter % 60).ToString() : (TimeCounter % 60).ToString());
		
		int currTime = (int)Mathf.Floor(Time.time);
		TimeCounter -= (currTime - lastTime);
		lastTime = currTime;
		if(TimeCounter < 0) TimeCounter = 0;
	}
	
	public bool Elapsed(){
		return TimeCounter <= 0;
	}
}
