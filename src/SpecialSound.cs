/*
 * Copies the shared sound-effects volume onto this object's audio source every frame.
 */
using UnityEngine;

public class SpecialSound : MonoBehaviour {
	void Update () {
		gameObject.GetComponent<AudioSource>().volume = Environment.soundVolume;
	}
}
