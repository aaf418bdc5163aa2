/*
 * Each frame shows OFF unless the player's Shot is animating while coll is false, or the player's
 * collider is enabled while coll is true.
 */
using UnityEngine;

public class playerCheck : MonoBehaviour {
	public Sprite ON;
	public Sprite OFF;
	public bool coll = false;
	public GameObject player;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		bool land = player.GetComponent<Shot>().isAnim;
		bool on = player.GetComponent<Collider> ().enabled;
		// Resetting to OFF first means ON lasts only while a condition holds.
		GetComponent<SpriteRenderer> ().sprite = OFF;
		if (land && !coll) {
			GetComponent<SpriteRenderer> ().sprite = ON;
		}
		if (on && coll) {
			GetComponent<SpriteRenderer> ().sprite = ON;
		}
	}
}
