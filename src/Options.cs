/*
 * On click, reads the three volume sliders and the difficulty popup under a sibling Options object
 * and stores their values in Environment.
 */
using UnityEngine;

public class Options : MonoBehaviour {
	void OnClick () {
		// Every lookup goes by child name under this object's parent, so renaming any of these
		// children makes the lookup fail.
		GameObject options = gameObject.transform.parent.FindChild("Options").gameObject;
		GameObject optionMusic = options.transform.FindChild("Option - Music").FindChild("Slider").gameObject;
		GameObject optionSound = options.transform.FindChild("Option - Sound").FindChild("Slider").gameObject;
		GameObject optionVoice = options.transform.FindChild("Option - Voice").FindChild("Slider").gameObject;
		GameObject optionDiff = options.transform.FindChild("Difficulty").FindChild("Popup List").gameObject;
		
		Environment.musicVolume = optionMusic.GetComponent<UISlider>().sliderValue;
		Environment.soundVolume = optionSound.GetComponent<UISlider>().sliderValue;
		Environment.voiceVolume = optionVoice.GetComponent<UISlider>().sliderValue;
		
		// Selections include color markup and must match exactly; anything else falls back to
		// Normal, difficulty 1.
		switch(optionDiff.GetComponent<UIPopupList>().selection){
		case "[99FF66]Easy": Environment.difficulty = 0; break;
		case "Normal": Environment.difficulty = 1; break;
		case "[FF6633]Hard": Environment.difficulty = 2; break;
		case "[FF0066]Nightmare": Environment.difficulty = 3; break;
		default: Environment.difficulty = 1; break;
		}
	}
}
