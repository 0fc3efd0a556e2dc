/*
 * Turns the camera once, at start, to face the User player.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {
	void Start () {
		transform.LookAt(GameObject.Find("User").transform);

	}
	
	void Update () {
	
	}
}
