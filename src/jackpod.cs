/*
 * Bumper that pushes colliding bodies away with force power and scores; allroll holds the pusher's
 * on state and sends a roll number to every slot-tagged object.
 */
using UnityEngine;
using System.Collections;

public class jackpod : MonoBehaviour {
	public float power = 40f;
	public GameObject Pusher;
	private Animator anim;
	private int x;
	private bool rolling;
	// Use this for initialization
	void Start () {
		rolling = false;
		anim = Pusher.GetComponent<Animator>();
	}
	void OnCollisionEnter (Collision c)
	{
		Vector3 vel = (c.transform.position - transform.position).normalized * power;
		c.rigidbody.AddForce (vel);
		master.gameScore += 400;
		GetComponent<AudioSource> ().Play ();
		// The bumper always scores 400; rolling only stops a new roll for 2.5 s.
		if(!rolling){
			StartCoroutine ("allroll");
		}
	}
	IEnumerator allroll ()
	{
		rolling = true;
		anim.SetBool("on", true);
		x = Random.Range (1,master.RandMax);
		GameObject[] slots = GameObject.FindGameObjectsWithTag ("slot");
		int nom = 1;
		foreach(GameObject sl in slots){
			if(nom == 3){
				int rnd = Random.Range(1, 4);
				// The third slot found gets x + 1 with chance 2 in 3 (rnd is 1 to 3), wrapping to
				// 1 at RandMax; with RandMax 5 and x 4 it gets 1, and later slots receive the
				// changed x too.
				if(rnd != 1){x=x+1; if(x >= master.RandMax){x=1;}}
				sl.SendMessage("Rolling",x);
			}else{
				sl.SendMessage("Rolling",x);
			}
			nom++;
		}
		yield return new WaitForSeconds(2.5f);
		anim.SetBool("on", false);
		rolling = false;
	}
}
