/*
 * Pushes whatever hits it away from this object, adds 2000 to the shared score and plays a clip at
 * the camera. With a lamp assigned, it lights the lamp and, for the lamp_A or lamp_B tag, sets the
 * matching shared flag; resets clears the hit and turns the lamp off.
 */
using UnityEngine;

public class Bumper : MonoBehaviour {
	public float power = 2;
	public AudioClip sound1;
	
	public GameObject lamp;
	
	public bool hits;
	public bool mains;
	private string myTag;
	private bool myFlag;
	
	void Start () {
		myTag = this.gameObject.tag;
	}
	
	void OnCollisionEnter(Collision c){
		Vector3 f;
		if(mains){
			// A mains bumper pushes at three quarters strength, so power 2 gives a force of 1.5.
			f = (c.transform.position - transform.position).normalized * (power*0.75f);
		}else{
			f = (c.transform.position - transform.position).normalized * power;
		}
		c.rigidbody.AddForce(f);
		
		master.gameScore+=2000;
		AudioSource.PlayClipAtPoint(sound1, Camera.main.transform.position);

		if(lamp){
			hits=true;
			lamp.SendMessage("onS");
			switch(myTag){
				case "lamp_A":
					myFlag=master.lampA;
					break;
				case "lamp_B":
					myFlag=master.lampB;
					break;
					case "lamp_C":
					myFlag=false;
					break;
					default:
					myFlag=false;
					break;
			}
			if(!myFlag){
				if(myTag=="lamp_A"){
					master.lampA=true;
				}else if(myTag=="lamp_B"){
					master.lampB=true;
				}
			}
		}
		
	}
	
	void resets(){
		hits=false;
		lamp.SendMessage("offS");
	}
}
