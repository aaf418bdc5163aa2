/*
 * Sets the Image sprite from the shared selectTeam code; any other code leaves the current sprite
 * in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class endteam : MonoBehaviour {

	public Sprite STS;
	public Sprite SVL;
	public Sprite MSR;
	public Sprite TDV;
	
	void Start () {
		switch(master.selectTeam){
			case "STS": gameObject.GetComponent<Image>().sprite=STS;break;
			case "SVL": gameObject.GetComponent<Image>().sprite=SVL;break;
			case "MSR": gameObject.GetComponent<Image>().sprite=MSR;break;
			case "TDV": gameObject.GetComponent<Image>().sprite=TDV;break;
		}
		
	}
	
}
