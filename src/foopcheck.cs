/*
 * Turns its collider into a trigger that sets master.onFoop when a ball-tagged object enters.
 */
using UnityEngine;

public class foopcheck : MonoBehaviour {
	void Start ()
	{
		GetComponent<Collider>().isTrigger = true;
	}
	void OnTriggerEnter (Collider dam)
	{
		if(dam.gameObject.tag == "ball"){
			master.onFoop = true;
		}
	}
}
