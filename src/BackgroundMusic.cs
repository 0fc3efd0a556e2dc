/*
 * Copies the shared music volume setting onto this object's audio source every frame.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {
	void Update () {
		gameObject.GetComponent<AudioSource>().volume = Environment.musicVolume;
	}
}
