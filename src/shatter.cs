using UnityEngine;

/// <summary>
/// The lane door: freed for the launch, locked again once the ball has left it.
/// </summary>
public class shatter : MonoBehaviour {
	void unhevyness () {
		GetComponent<Rigidbody>().isKinematic = false;
	}
	void OnCollisionExit (Collision c) {
		if(c.gameObject.tag == "ball"){
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
}
