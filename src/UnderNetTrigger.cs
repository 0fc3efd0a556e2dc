/*
 * Calls HitUnderNet on the Ball of any collider that enters this trigger.
 */
using UnityEngine;

public class UnderNetTrigger : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		other.GetComponent<Ball>().HitUnderNet();
	}
}
