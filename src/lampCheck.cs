/*
 * Each frame reads the master flag chosen by lampTag (lamp_A or lamp_B; any other tag reads false)
 * and, when it is set, counts the Bumper hits among objects with that tag.
 */
using UnityEngine;
using System.Collections;

public class lampCheck : MonoBehaviour {
	public string lampTag = "lamp_";
	private bool waits;
	private bool myFlag;
	public AudioClip LampSound;
	// Use this for initialization
	void Start () {
		StartCoroutine ("Checker");
	}
	IEnumerator Checker ()
	{
		while(true){
			//初期化//
			switch(lampTag){
			case "lamp_A":
				myFlag = master.lampA;
				break;
			case "lamp_B":
				myFlag = master.lampB;
				break;
			case "lamp_C":
				myFlag = false;
				break;
			default:
				myFlag = false;
				break;
			}
			if(myFlag && !waits){
				waits = true;
				int x = 0;
				GameObject[] lamps = GameObject.FindGameObjectsWithTag(lampTag);
				foreach(GameObject lmp in lamps){
					if(lmp.GetComponent<Bumper>().hits){
						x++;
					}
				}
				// Three or more lit lamps award 30000, and the coroutine pauses for the whole
				// sound before telling the lamps to reset.
				if(x >= 3){
					master.gameScore += 30000;
					GetComponent<AudioSource> ().PlayOneShot (LampSound);
					yield return new WaitForSeconds(LampSound.length);
					foreach(GameObject lmp in lamps){
						lmp.SendMessage("resets");
					}
				}
				myFlag = false;
				waits = false;
			}
			yield return null;
		}
	}
}
