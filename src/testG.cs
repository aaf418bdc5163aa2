using UnityEngine;

public class testG : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Gravity also pulls along negative z, bending balls back toward the player.
		Physics.gravity = master.gravity;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
