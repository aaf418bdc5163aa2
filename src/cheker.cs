/*
 * Turns its collider into a trigger at start; the ball-entry branch has an empty body.
 */
using UnityEngine;

public class cheker : MonoBehaviour {
	void Start () {
		GetComponent<Collider>().isTrigger=true;
	}
	void OnTriggerEnter(Collider balls){
		if (balls.gameObject.tag=="ball"){
		
		}
	}
}
