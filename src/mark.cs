/*
 * Awards sc to the shared master.gameScore on trigger entry, plays the hit clip at the camera,
 * then deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class mark : MonoBehaviour {
	public AudioClip off;
	public AudioClip hits;
	public int sc;

	// Use this for initialization
	void Start () {
	
	}
	IEnumerator offs (){
		yield return new WaitForSeconds (15f);
		AudioSource.PlayClipAtPoint (off, Camera.main.transform.position, 1f);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Any collider scores here, since no tag is checked.
	/// </summary>
	void OnTriggerEnter(){
		master.gameScore += sc;
		AudioSource.PlayClipAtPoint (hits, Camera.main.transform.position, 1f);
		this.gameObject.SetActive(false);

	}
}
