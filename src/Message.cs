/*
 * Shows text on this object's GUIText, either until Hide is called or for a given number of
 * seconds. Each Show clears the text when its own time runs out.
 */
using UnityEngine;
using System.Collections;

public class Message : MonoBehaviour {
	
	public void Show(string message, float time){
		StartCoroutine(ShowMessage(message, time));
	}
	
	IEnumerator ShowMessage(string message, float time) {
		guiText.text = message;
		yield return new WaitForSeconds(time);
		guiText.text = string.Empty;
	}
	
	public void Hide(){
		guiText.text = string.Empty;
	}
}
