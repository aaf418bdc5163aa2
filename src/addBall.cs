/*
 * A pickup that, on its first ball contact, gives one extra ball up to a cap of 3, adds 10000
 * points and deactivates itself. go re-arms it, plays the on clip, then after 5 seconds plays the
 * off clip and deactivates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class addBall : MonoBehaviour {
	public bool hit;
	public AudioClip se;
	public AudioClip off;
	public AudioClip on;
	public AudioClip cha;
	IEnumerator go(){
		hit=false;
		AudioSource.PlayClipAtPoint(on, Camera.main.transform.position,1);
		yield return new WaitForSeconds(5);
		AudioSource.PlayClipAtPoint(off, Camera.main.transform.position,1);
		this.gameObject.SetActive(false);
	}
	void OnTriggerEnter (Collider c) {
		if(c.gameObject.tag=="ball" && !hit){
			hit=true;
			master.Balls++;
			if(master.Balls>3){
				master.Balls=3;
			}
			master.gameScore+=10000;
			AudioSource.PlayClipAtPoint(se, Camera.main.transform.position,1);
			AudioSource.PlayClipAtPoint(cha, Camera.main.transform.position,1);
			this.gameObject.SetActive(false);
		}
	}
}
