/*
 * Pauses or resumes game time through Time.timeScale, resuming on start.
 */
using UnityEngine;

public class timeOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
		toPlay ();



	}
	
	public void toPlay(){
		Time.timeScale = 1;
	}
	public void timeOuts(){
		Time.timeScale = 0;

	}
}
