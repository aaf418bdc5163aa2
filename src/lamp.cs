/*
 * Scores each ball hit: plays its own audio, adds scr to the shared master.gameScore and sets the
 * animator's "on" trigger.
 */
using UnityEngine;

public class lamp : MonoBehaviour {

	private Animator anim;
	public int scr = 100;

	// Use this for initialization
	void Start () {

		anim = GetComponent<Animator> ();
	}

	void OnTriggerEnter(Collider Ons)

	{
		if (Ons.gameObject.tag == "ball") {
			GetComponent<AudioSource>().Play();
			master.gameScore += scr;
			anim.SetTrigger ("on");
		}

	}
}
