/*
 * Draws a 100 by 40 pixel exit button in the top-right corner that returns to the main menu.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	
	public GUISkin guiskin;
	public Texture2D pause;
	public Texture2D exit;
	private bool isPause = false;
	public float scale = 1.1f;
	
	void OnGUI()
	{
		GUI.skin = guiskin;
		if(GUI.Button(new Rect(Screen.width-100, 0, 100, 40), exit))
		{
			Application.LoadLevel("MainMenu");
		}
	}
	
	public void MouseDown()
	{
	}
	public void MouseUp()
	{
	}
}
