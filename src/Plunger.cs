/*
 * Works a key-driven plunger. Pressing the key makes the body kinematic and moves it back by
 * pullPower along z, to a point fixed at Start. Releasing the key plays the sound if a pull
 * happened and returns the body to physics. A ball touching it sends unhevyness to the door
 * object.
 */
using UnityEngine;

public class Plunger : MonoBehaviour {
	public float pullPower;
	public KeyCode keyCode = KeyCode.Slash;
	
	private bool Se;
	private Vector3 pullPosMax;
	private Vector3 touchPos;
	
	private GameObject door;
	
	void Start () {
		Se=false;
		door=GameObject.Find("door");
		pullPosMax = transform.position + new Vector3(0,0,-pullPower);
	}
	
	void Update () {
		if(Input.GetKeyDown(keyCode)){
			pull();
		}
		if(Input.GetKeyUp(keyCode)){
			atk();
		}
	}
	
	void OnCollisionEnter(Collision on){
		if(on.gameObject.tag=="ball"){
			door.gameObject.SendMessage("unhevyness");
		}
	}
	
	void pull(){
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Rigidbody>().MovePosition(pullPosMax);
		Se=true;
	}
	void atk(){
		if(Se){
			Se=false;
			GetComponent<AudioSource>().Play();
		}
		GetComponent<Rigidbody>().isKinematic = false;
	}
}
