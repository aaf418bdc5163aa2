/*
 * Shows quarter banners on a Text with an Animator: FixedUp polls master.setTime each physics
 * step, shows Tip-Off once when the first quarter starts running, and shows FINAL when setTime
 * becomes "Qend", then stops polling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gameText : MonoBehaviour {
	private Text messe;
	private bool qtrStart;
	private Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		messe = gameObject.GetComponent<Text>();
		messe.enabled = false;
		messe.text = string.Empty;
		StartCoroutine("FixedUp");
	}
	IEnumerator FixedUp ()
	{
		while(true){
			// qtrStart keeps Tip-Off to one showing while setTime stays "run".
			if(master.setTime == "run"&& !qtrStart && master.QTR == 1){
				qtrStart = true;
				StartCoroutine ("TipOff");
			}
			if(master.setTime == "Qend"){
				StartCoroutine ("EndQ");
				break;
			}
			yield return new WaitForFixedUpdate();
		}
	}
	IEnumerator TipOff ()
	{
		messe.text = "Tip-Off";
		messe.enabled = true;
		anim.SetTrigger("in");
		yield return new WaitForSeconds(2.0f);
		anim.SetTrigger("out");
		yield return new WaitForSeconds(2.0f);
		messe.enabled = false;
	}
	IEnumerator RunQTR ()
	{
		messe.enabled = true;
		anim.SetTrigger("out");
		yield return new WaitForSeconds(2.0f);
		messe.enabled = false;
	}
	IEnumerator EndQ ()
	{
		messe.text = "FINAL";
		messe.enabled = true;
		anim.SetTrigger("in");
		yield return new WaitForSeconds(5.0f);
	}
}
