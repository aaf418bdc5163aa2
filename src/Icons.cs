/*
 * Drives the Animator's on flag: Start clears it, onS sets it and offS clears it.
 */
using UnityEngine;

public class Icons : MonoBehaviour {
	private Animator anim;
	void Start () {
		anim=GetComponent<Animator>();
		anim.SetBool("on",false);
	}
	
	void onS(){
		anim.SetBool("on",true);
	}
	void offS(){
		anim.SetBool("on",false);
	}
}
