/*
 * Each ball entering the trigger adds 300 points and plays the attached AudioSource.
 */
using UnityEngine;

public class ckecer : MonoBehaviour {
	public AudioClip sound;

	void OnTriggerEnter (Collider c) {
		if (c.gameObject.tag == "ball"){
			master.gameScore+=300;
			GetComponent<AudioSource>().Play();
		}
	}
}
