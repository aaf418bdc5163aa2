/*
 * A ball entering the trigger reveals doors L and R through go, and Ons blocks another trigger for
 * three seconds.
 */
using UnityEngine;
using System.Collections;

public class guarder : MonoBehaviour {

	public GameObject L;
	public GameObject R;
	public AudioClip se;
	private bool Ons;
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider dam)
	{
		if(dam.gameObject.tag == "ball"&& !Ons){
			Ons = true;
			AudioSource.PlayClipAtPoint (se, Camera.main.transform.position,1f);
			L.SendMessage("go");
			R.SendMessage("go");
			StartCoroutine("waits");
		}
	}
	IEnumerator waits ()
	{
		yield return new WaitForSeconds(3f);
		Ons = false;
	}
}
