/*
 * When cacth runs, it moves the basketball under this object and centres it at its origin.
 */
using UnityEngine;

public class linker : MonoBehaviour {
	GameObject child;

	// Use this for initialization
	void Start () {
		child = GameObject.Find ("basketball");
	}
	
	void cacth () {
		child.transform.parent = transform;
		child.transform.localPosition = new Vector3 (0, 0, 0);
	}
}
