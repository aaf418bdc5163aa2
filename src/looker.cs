/*
 * Each frame turns toward the basketball, then zeroes the x rotation so the object never pitches
 * up or down.
 */
using UnityEngine;

public class looker : MonoBehaviour {

	GameObject ballc;
	
	void Start () {
		ballc = GameObject.Find ("basketball");
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (ballc.transform.position);
		transform.eulerAngles = new Vector3 (0,transform.eulerAngles.y,transform.eulerAngles.z);
	}
}
