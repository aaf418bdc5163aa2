/*
 * Unless master.isDancing, waits until master.setTime leaves "ready" and then 20 more seconds,
 * plays sound1, clears master.CalledFst and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class timeUp : MonoBehaviour {
	public AudioClip sound1;
	// Use this for initialization
	void Start () {
		if (!master.isDancing) { 
			StartCoroutine ("ends");
		}
	}
	

	IEnumerator ends(){
		while (master.setTime == "ready")
			yield return null;

		yield return new WaitForSeconds (20f);
		AudioSource.PlayClipAtPoint (sound1, transform.position);
		fin ();
	}
	void fin(){
		master.CalledFst = false;
		Destroy (gameObject);
	}
}
