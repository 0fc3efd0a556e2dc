/*
 * Loads one fixed slot of audioClips into the attached audio source and plays it. Three slots are
 * used: Applause, Shot and Push read 0, 1 and 2.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour {

	public AudioClip[] audioClips;
	
	public void Applause(){
		audio.clip = audioClips[0];
		audio.Play(1);
	}
	public void Shot(){
		audio.clip = audioClips[1];
		audio.Play();
	}
	public void Push(){
		audio.clip = audioClips[2];
		audio.Play();
	}
}
