/*
 * Plays a clip at the camera, at volume 0.6, when a ball-tagged object hits this one.
 */
using UnityEngine;

public class OnPlaySounds : MonoBehaviour {
	public AudioClip sound4;
	void OnCollisionEnter(Collision dam){
		if (dam.gameObject.tag == "ball"){
			AudioSource.PlayClipAtPoint(sound4, Camera.main.transform.position,0.6f);
		}
	}
}
