using UnityEngine;

public class BallSpeed : MonoBehaviour {
	public float maxVelocity = 30;
	
	private float maxSqrVelocity;
	
	void Start () {
		// The squared limit is compared against sqrMagnitude, which skips a square root every
		// physics step; 30 gives 900.
		maxSqrVelocity = maxVelocity * maxVelocity;
	}
	
	void FixedUpdate () {
		// If velocity is too high...
		if(GetComponent<Rigidbody>().velocity.sqrMagnitude > maxSqrVelocity){
			// ...scale back to limit specified
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * maxVelocity;
		}
	}
}
