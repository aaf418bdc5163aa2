/*
 * Spawns a mascot from the resource named X_ plus the selected team code at this spot, and call
 * stays set while that mascot exists. fst spots spawn at Start, others when calls runs. When the
 * spawned object is destroyed, FixedUpdate clears call so calls can spawn again.
 */
using UnityEngine;

public class call_bln : MonoBehaviour {
	public bool call;
	public GameObject bln;
	private GameObject blnLR;
	public bool fst;
	
	void Start () {
		
		string obj="X_"+master.selectTeam;
		bln = Resources.Load(obj) as GameObject;
		gameObject.GetComponent<Renderer>().enabled=false;
		call=false;
		if(fst){
			calls();
		}
	}
	void calls(){
		if(!call){
			call=true;
			blnLR=Instantiate(bln, transform.position, transform.rotation);
			blnLR.tag = "Untagged";
			if(fst){
				blnLR.transform.parent=this.gameObject.transform;
				blnLR.GetComponent<mascot>().invin=true;
			}
			// During a dance call the mascot becomes dance master, placed centre stage and facing
			// back.
			if(master.isDanceCall){
				blnLR.GetComponent<mascot>().DanceMaster=true;
				blnLR.GetComponent<mascot>().dance=true;
				blnLR.GetComponent<mascot>().DanceTime=4;
				blnLR.transform.position = new Vector3(0,0,-6.5f);
				blnLR.transform.eulerAngles = new Vector3(0,-180,0);
				blnLR.tag="mascot";
				blnLR.SendMessage("isDance");
			}
		}
	}
	void FixedUpdate () {
		
		if(!blnLR){
			call=false;
		}
	}
}
