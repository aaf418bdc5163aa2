/*
 * Pushes any rigidbody that hits this object with the fixed power force.
 */
using UnityEngine;

public class SlingShot : MonoBehaviour {

	public Vector3 power = Vector3.zero;
	
	void OnCollisionEnter(Collision collision){
		collision.rigidbody.AddForce (power);
	}
}
