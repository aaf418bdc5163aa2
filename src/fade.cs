/*
 * Shows a UI Image in color a at start; fadeIN fades it out and then disables it, and fadeOut
 * re-enables it and fades it back in, each over three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fade : MonoBehaviour {

	Image black;
	public Color a;
	public Color b;

	// Use this for initialization
	void Start () {
		black = gameObject.GetComponent<Image> ();
		black.color = a;
	}
	

	IEnumerator fadeIN(){
		// Passing true makes the fade ignore Time.timeScale.
		black.CrossFadeAlpha(0, 3.0f, true);

		yield return new WaitForSeconds (3.0f);
		black.enabled = false;
	}
	IEnumerator fadeOut(){
		black.enabled = true;
		black.CrossFadeAlpha(1, 3.0f, true);

		yield return new WaitForSeconds (3.0f);

	}
}
