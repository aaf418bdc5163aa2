/*
 * A ball entering the trigger flags an enemy shot, shows OUCH and starts defS. defS waits up to 20
 * seconds for master.isPinch, and if it comes, clears it and plays defSound to the end. isPinch is
 * cleared when defS ends either way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemyGoal : MonoBehaviour {
	private float timer;
	public AudioClip defSound;
	
	void OnTriggerEnter (Collider c) {
		if(c.gameObject.tag=="ball"){
			master.enemyShot=true;
			master.coments="OUCH!";
			GetComponent<AudioSource>().Play();
			StartCoroutine("defS");
		}
	}
	
	IEnumerator defS(){
		float timer=0;
		while(timer<20){
			if(master.isPinch){
				master.isPinch=false;
				GetComponent<AudioSource>().PlayOneShot(defSound);
				yield return new WaitForSeconds(defSound.length);
				break;
			}
			timer+=Time.deltaTime;
			yield return null;
		}
		master.isPinch=false;
	}
}
