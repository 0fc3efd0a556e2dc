/*
 * Calls HitNet on the Ball of any collider that enters this trigger.
 */
using UnityEngine;

public class NetTrigger : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		other.GetComponent<Ball>().HitNet();
	}
}
