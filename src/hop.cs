/*
 * Bobs its object one unit up and down forever with iTween after a random delay; messages switch
 * its sprite between normal and gold or play sound1.
 */
using UnityEngine;
using System.Collections;

public class hop : MonoBehaviour {
	public AudioClip sound1;
	public Sprite normal;
	public Sprite gold;

	// Use this for initialization
	void Start () {
		StartCoroutine ("hoppin");
	}
	IEnumerator hoppin ()
	{
		Vector3 pos = gameObject.transform.position;
		// The random delay of 0.1 to 0.7 s keeps copies from bobbing in step.
		float x = Random.Range(0.1f, 0.7f);
		yield return new WaitForSeconds(x);
		iTween.MoveTo(gameObject, iTween.Hash("y", pos.y + 1, "time", 0.75f, "looptype", iTween.LoopType.pingPong, "easetype",iTween.EaseType.easeInOutQuad)); 
	}

	void se ()
	{
		AudioSource.PlayClipAtPoint (sound1, Camera.main.transform.position,0.6f);
	}
	void isGold ()
	{
		GetComponent<SpriteRenderer>().sprite = gold;
	}
	void isNormal ()
	{
		GetComponent<SpriteRenderer>().sprite = normal;
	}
}
