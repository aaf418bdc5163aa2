using UnityEngine;

public class anima : MonoBehaviour {
	Animator animx; // animator 변수 선언

	// Use this for initialization
	void Start () {
		// Needs a legacy Animation component with a clip named "shot"; the Animator field is never
		// used.
		GetComponent<Animation> ().Play ("shot");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
