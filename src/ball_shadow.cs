/*
 * Keeps a shadow under the basketball each frame and hides it whenever the ball's renderer is
 * hidden; with DunkShadow set, it instead holds the object at the world origin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ball_shadow : MonoBehaviour {
	private GameObject Bball;
	public bool DunkShadow;
	
	void Start () {
		if(DunkShadow){
			StartCoroutine("sdw");
		}else{
			Bball = GameObject.Find("basketball");
			StartCoroutine("chais");
		}
	}
	
	IEnumerator chais() {
		while(true){
			if(!Bball.GetComponent<Renderer>().enabled){
				gameObject.GetComponent<Renderer>().enabled=false;
			}else{
				gameObject.GetComponent<Renderer>().enabled=true;
				// Shrinks with height: 2.1 on the ground and 1.1 at y 11.
				float scl=2.1f-(Bball.transform.position.y/11);
				transform.localScale = new Vector3(scl,scl,1);
				Vector3 Bpos;
				Bpos=Bball.transform.position;
				Bpos.y=0.1f;
				transform.position = Bpos;
			}
			yield return null;
		}
	}
	IEnumerator sdw() {
		while(true){
			transform.position = new Vector3(0,0,0);
			yield return null;
		}
	}
}
