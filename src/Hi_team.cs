/*
 * Shows the sprite for the team code stored under the Team preference and hides the Image for any
 * other code; resetSco sets the stored high score to 0 and saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hi_team : MonoBehaviour {
	private string H_team;

	public Sprite STS;
	public Sprite SVL;
	public Sprite MSR;
	public Sprite TDV;
	
	void Start () {
		H_team=PlayerPrefs.GetString("Team");
		switch(H_team){
			case "STS": GetComponent<Image>().sprite=STS;break;
			case "SVL": GetComponent<Image>().sprite=SVL;break;
			case "MSR": GetComponent<Image>().sprite=MSR;break;
			case "TDV": GetComponent<Image>().sprite=TDV;break;
		default:GetComponent<Image>().enabled=false;break;
		}
	}
	
	void resetSco(){
		PlayerPrefs.SetInt("HIGHScore",0);
		PlayerPrefs.Save();
	}
}
