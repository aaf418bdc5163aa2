/*
 * Ties the game ball to shared state. The ball spawns at StartBallPos, flags landings and fouls,
 * and starts the clock and a stall timer at its first shatter contact. SetBall respawns it hidden
 * and weightless for 0.75 seconds, EndQTR freezes and hides it, and onring places it and marks it
 * airborne.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ball : MonoBehaviour {
	public AudioClip sound1;
	
	private Vector3 posnow;
	private float timer;
	private float dist;
	private bool fc;
	
	private bool onFripper;
	
	void Start () {
		gameObject.transform.position = master.StartBallPos;
	}
	
	void OnCollisionEnter(Collision c){
		// fc lets this happen once, so only the first shatter contact starts FaulCheck.
		if(!fc && c.gameObject.tag=="shatter"){
			fc=true;
			master.setTime="run";
			StartCoroutine("FaulCheck");
		}
		
		// A landing counts only while the ball is airborne, and it clears the shot flags.
		if (master.air && (c.gameObject.tag=="floors")){
			master.air = false;
			GetComponent<AudioSource>().Play();
			master.isShoot=false;
			master.onFoop=false;
		}else if(c.gameObject.tag=="fouls"){
			master.isFoul=true;
		}
	}
	/// <summary>
	/// Each contact overwrites onFripper, so with several contacts the last one reported decides.
	/// </summary>
	void OnCollisionStay(Collision c){
		if(c.gameObject.tag=="fripper"){
			onFripper=true;
		}else{
			onFripper=false;
		}
	}
	void OnCollisionExit(Collision c){
		onFripper=false;
	}
	
	/// <summary>
	/// Compares positions one frame apart. Moving less than 0.05 per frame, off the flippers, for
	/// over 3 seconds flags a foul. A dance call resets the timer every frame, so no foul builds up
	/// then.
	/// </summary>
	IEnumerator FaulCheck() {
		while(master.setTime!="Qend"){
			
			posnow=transform.position;
			yield return null;
			dist = Vector3.Distance(posnow ,transform.position);
			if(dist<0.05f && !onFripper){
				if(master.isDanceCall){
					timer =0;
				}
				timer+=Time.deltaTime;
				if(timer>3){
					timer=0;
					master.isFoul=true;
				}
			}else{
				timer=0;
			}
		}
	}
	
	void onring(Vector3 pos){
		gameObject.transform.position = pos;
		master.air = true;
	}
	
	void EndQTR(){
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
		gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		gameObject.GetComponent<Collider>().enabled=false;
		gameObject.GetComponent<Renderer>().enabled=false;
	}
	
	IEnumerator SetBall() {
		gameObject.transform.parent=null;
		gameObject.GetComponent<Renderer>().enabled=false;
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
		gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		gameObject.transform.position = master.StartBallPos;
		yield return new WaitForSeconds(0.75f);
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		gameObject.GetComponent<Renderer>().enabled=true;
	}
}
