/*
 * Hidden door that go() resets to its start pose and reveals; the first ball hit frees its hinge
 * limits and hides it five seconds later, while every ball hit pushes the ball off and scores
 * 1000.
 */
using UnityEngine;
using System.Collections;

public class guarddoor : MonoBehaviour {
	private bool counts;
	public AudioClip se;
	public AudioClip off;
	public float angle = 60f;
	//取りあえずスタート時の状態を変数に記録しておく
	private Vector3 rots;
	private Vector3 poss;
	
	void Start(){
		// The start pose is stored before hiding so go() can restore it after the door has swung
		// free.
		poss = transform.localPosition;
		rots = transform.localEulerAngles;
		hideSet ();
		
	}

	private void hideSet ()
	{
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
	}

	private void go ()
	{
		transform.localEulerAngles = rots;
		transform.localPosition = poss;
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider>().enabled = true;
		GetComponent<HingeJoint>().useLimits = true;
		counts = false;
	}

	void OnCollisionEnter (Collision dam)
	{
		if(dam.gameObject.tag == "ball"){
			if(!counts){
				counts = true;
				StartCoroutine("outs");
			}
			// Force of 30 pointing away from the door.
			Vector3 vel = (dam.transform.position - transform.position).normalized * 30f;
			dam.rigidbody.AddForce(vel);
			master.gameScore += 1000;
			AudioSource.PlayClipAtPoint (se, Camera.main.transform.position,1f);
		}
	}
	IEnumerator outs()
	{
		GetComponent<HingeJoint>().useLimits = false;
		yield return new WaitForSeconds(5.0f);
		AudioSource.PlayClipAtPoint (off, Camera.main.transform.position,0.35f);
		hideSet();
	}
}
