/*
 * A component whose Start and Update methods are empty, so it does nothing.
 */
using UnityEngine;

public class Tester : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
