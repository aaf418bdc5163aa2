using UnityEngine;
using System.Collections;

/// <summary>
/// The team's mascot balloon. Its callers message it right after Instantiate, so it takes its
/// Animator in Awake.
/// </summary>
public class mascot : MonoBehaviour {
	public bool invin;
	public bool DanceMaster;
	public bool dance;
	public float DanceTime;
	public float HP = 3f;
	private Animator anim;

	void Awake () {
		anim = GetComponent<Animator>();
	}
	void Start () {
		if(dance){
			anim.SetBool("dance", true);
		}
	}
	IEnumerator isDance () {
		dance = true;
		anim.SetBool("dance", true);
		if(DanceMaster){
			yield return new WaitForSeconds(DanceTime);
			idles();
		}
	}
	void idles () {
		dance = false;
		anim.SetBool("dance", false);
	}
	void isExplo () {
		if(!invin){
			Destroy(gameObject);
		}
	}
	void Ups () {
		transform.position = new Vector3(transform.position.x, transform.position.y - 2, transform.position.z);
		iTween.MoveTo(this.gameObject, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), 1.5f);
	}
	void Ups777 () {
		anim.SetBool("dance", true);
		Ups();
	}
	void OnCollisionEnter (Collision c) {
		// Each ball hit takes 1 HP; an invincible mascot takes none.
		if(c.gameObject.tag == "ball" && !invin){
			HP -= 1;
			if(HP <= 0){
				isExplo();
			}
		}
	}
}
