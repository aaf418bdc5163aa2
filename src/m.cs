/*
 * Lets the mouse drag this object across the screen plane; on release it launches forward with
 * gravity and logs its speed once past z = 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class m : MonoBehaviour {

	Vector3 World_Pos;


	// Use this for initialization
	void Start () {
	}
	void OnMouseDrag(){
		
		Vector3 vt = Input.mousePosition;
		// A perspective camera needs the object's depth, or the point is the camera's own position.
		vt.z = transform.position.z - Camera.main.transform.position.z;
		World_Pos = Camera.main.ScreenToWorldPoint (vt);
		Debug.Log(World_Pos);
		// Keeps the original z, so dragging moves the object only in x and y.
		gameObject.transform.position = new Vector3 (World_Pos.x, World_Pos.y, gameObject.transform.position.z);
	}
	void OnMouseDown(){
		
	}
	void OnMouseUp(){
		Vector3 force = new Vector3 (0, 0, 500);
		gameObject.GetComponent<Rigidbody> ().AddForce (force);
		gameObject.GetComponent<Rigidbody> ().useGravity = true;
		StartCoroutine ("tm");
		Debug.Log ("time" + Time.time);

	}
	IEnumerator tm(){
		float tim = 0;
		// Checks once per frame; the speed is logged once z exceeds 1.
		while (transform.position.z <= 1) {
			tim += Time.deltaTime;
			yield return null;
		}
			Debug.Log (gameObject.GetComponent<Rigidbody> ().velocity.magnitude);


	}
}
