using UnityEngine;
using UnityEngine.UI;

public class highSco : MonoBehaviour {

	private string Pin_nomber;
	private Text pinSco;
	// Use this for initialization
	void Start () {
		pinSco = gameObject.GetComponent<Text>();
		HighScore ();
	}
	private void HighScore ()
	{
		Pin_nomber = string.Empty + master.HighScore;
		// Padded to 7 digits: 4500 shows as 0004500; longer scores are not cut.
		Pin_nomber = Pin_nomber.PadLeft (7, '0');
		pinSco.text = Pin_nomber;
	}
	// Update is called once per frame
	void Update () {
	}
}
