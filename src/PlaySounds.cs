/*
 * Sets gravity for all physics to -16.3 on y, and plays a clip when the basketball object enters
 * this trigger.
 */
using UnityEngine;
public class PlaySounds : MonoBehaviour {
	public  AudioClip sound4;
	
	Vector3 Rgravity=new Vector3(0,-16.3f,0);

	void Start () {
		Physics.gravity=Rgravity;
	}
	void OnTriggerEnter(Collider dam){
		if (dam.gameObject.name == "basketball"){
			AudioSource.PlayClipAtPoint(sound4, transform.position);
		}
	}
}
