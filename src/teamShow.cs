/*
 * At start shows the chosen team and the opponent code, for example arena "SSC" shows opponent
 * "STS", and unlisted arenas show their own code.
 */
using UnityEngine;
using UnityEngine.UI;

public class teamShow : MonoBehaviour {
	
	string my;
	string en;
	Text teams;

	// Use this for initialization
	void Start () {
		teams = gameObject.GetComponent<Text> ();
		my = master.selectTeam;
		en = master.selectArena;
		switch (master.selectArena) {
		case "SSC":
			en = "STS";
			break;
		case "WAL":
			en = "SVL";
			break;
		case "MSG":
			en = "MSR";
			break;
		case "GRI":
			en = "TDV";
			break;
		default:
			break;
		}
		// If the opponent matches the player's team, MIT is shown instead.
		if (my == en) {
			en = "MIT";
		}
		teams.text = my + "  " + en;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
