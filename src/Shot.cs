/*
 * Runs one basketball player, who keeps turning to face the ball. On each catch the player either
 * pushes the ball on as a pass or, once nowShot reaches isShot, holds it in hand and aims at the
 * ring. shotTime then plays a dunk move if Dunker is set and DunkPoint exceeds isDunk, and
 * otherwise triggers the shot animation. shooot and duunk release the ball and update shared score
 * and counters. freezCheck returns a stuck player to idle, exitPass re-enables catching after a
 * pass, and hiden, Unhide and Ups move the figure up or down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Shot : MonoBehaviour {
	public float power = 18;
	public int scr=2;
	/// <summary>
	/// Number of passes made before this player shoots; nowShot counts the catches passed so far.
	/// </summary>
	public int isShot=2;
	private GameObject ring;
	public GameObject hand;
	public Vector3 taget;
	private float distance;
	public AudioClip sound1;
	public AudioClip sound2;
	public AudioClip sound3;
	public int nowShot;
	public float shotPow;
	private Vector3 pow;
	
	public bool isAnim;
	public bool shooting;
	
	private Animator anim;
	
	private Vector3 ringPos;
	/// <summary>
	/// Widens the random force spread in shooot: 0.1 gives a range of 0.85 to 1.1.
	/// </summary>
	public float ShotAqq;
	
	private GameObject Bball;
	public bool Dunker;
	/// <summary>
	/// Grows by 0 to 2 per pass and by 9 per hey; a dunk needs it to exceed isDunk.
	/// </summary>
	public int DunkPoint;
	public int isDunk;
	private Vector3 mypos;
	public bool RightSide;
	
	private GameObject men;
	private GameObject shadow;
	public GameObject nomber;
	
	void Start () {
		shooting=false;
		mypos=transform.position;
		Bball = GameObject.Find("basketball");
		ring = GameObject.Find("foop-x");
		isAnim=true;
		anim = GetComponent<Animator>();
		anim.SetBool("isIdle",true);
		StartCoroutine("lookballs");
		
		// Distance is measured only here, so later moves of the player or ring do not change shot
		// strength.
		distance=Vector3.Distance(ring.transform.position, transform.position);
		ringPos=new Vector3(ring.transform.position.x,0.5f,ring.transform.position.z);
		
		men = transform.FindChild("LOW-basketman").gameObject;
		shadow = transform.FindChild("shadow").gameObject;
		
		StartCoroutine("freezCheck");
	}
	
	/// <summary>
	/// Counts seconds while the collider is off or isAnim is false, and resets to zero once both
	/// are restored. After more than 6 such seconds it forces idle, catching and ball tracking back
	/// on.
	/// </summary>
	IEnumerator freezCheck(){
		float ftime=0;
		while(true){
			if(!GetComponent<Collider>().enabled || !isAnim){
				ftime+=Time.deltaTime;
			}
			if(GetComponent<Collider>().enabled && isAnim)	ftime=0;
			
			if(ftime>6){
				anim.SetTrigger("idling");
				GetComponent<Collider>().enabled=true;
				StartCoroutine("lookballs");
				isAnim=true;
				ftime=0;
			}
			yield return null;
		}
	}
	
	public IEnumerator lookballs() {
		while (true) {
			Vector3 bpos = Bball.transform.position;
			// Flattens the target to ground height so the player turns only about the vertical
			// axis.
			bpos = new Vector3(bpos.x, 0, bpos.z);
			transform.LookAt(bpos);
			yield return new WaitForFixedUpdate();
		}
	}
	
	void OnCollisionEnter (Collision catching) {
		// isAnim false means a catch is already being handled, so further contacts are ignored
		// until it is restored.
		if (isAnim && catching.gameObject.tag == "ball") {
			isAnim=false;
			// With isShot 2, the first two catches are passes that raise nowShot to 2, and the
			// third catch shoots.
			if(isShot==nowShot){
				nowShot=0;
				if(!shooting){
					StopCoroutine("lookballs");
					GetComponent<Collider>().enabled=false;
					master.isShoot=true;
					master.NowScore=scr;
					// The ball is frozen before shotTime parents it to the hand.
					Bball.GetComponent<Rigidbody>().velocity = Vector3.zero;
					Bball.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
					Bball.GetComponent<Rigidbody>().useGravity = false;
					master.air = true;
					StartCoroutine("shotTime",0.7f);
					
				}
			}else if(isShot>nowShot){
				passing();
				Vector3 f = (catching.transform.position - transform.position).normalized * 40;
				// Zeroing y keeps the pass push horizontal.
				f.y=0;
				catching.rigidbody.AddForce(f);
				master.gameScore+=200;
				AudioSource.PlayClipAtPoint(sound2, Camera.main.transform.position,0.6f);
				
				// The pass just before the shooting catch plays the HEY animation.
				if(isShot == (nowShot+1)){
					anim.SetTrigger("isHEY");
				}
				
				nowShot++;				
			}else if(isShot<nowShot){
				nowShot=0;
				anim.SetTrigger("idling");
				GetComponent<Collider>().enabled=true;
				isAnim=true;
			}
		}
	}
	
	/// <summary>
	/// Makes the next catch a shot, unless a shot is underway, and always adds 9 to DunkPoint.
	/// </summary>
	void hey(){
		if(!shooting){
			if(nowShot!=isShot){
				nowShot=isShot;
				anim.SetTrigger("isHEY");
			}
		}
		DunkPoint+=9;
	}
	
	/// <summary>
	/// Turns toward the ring while the ball is reset to the hand every frame for 0.3 seconds.
	/// </summary>
	IEnumerator shotTime(float settime){
		Bball.transform.parent = hand.transform;
		Bball.transform.localPosition = Vector3.zero;
		Bball.GetComponent<Rigidbody>().useGravity = false;
		iTween.LookTo(this.gameObject,ringPos,0.4f);
		Bball.transform.localPosition = Vector3.zero;
		float timer=0;
		while(0.3f>timer){
			yield return null;
			timer+=Time.deltaTime;
			Bball.transform.localPosition = Vector3.zero;
		}
		
		// The dunk jumps to a fixed spot chosen by RightSide, comes back toward mypos after 2.1
		// seconds and snaps there.
		if(Dunker && DunkPoint>isDunk){
			anim.SetTrigger("isDunk");
			DunkPoint=0;
			float xs=-1.3f;
			float zs=15.5f;
			if(RightSide){
				xs=0.6f;
				zs=14.5f;
			}
			iTween.MoveTo(this.gameObject,iTween.Hash("x",xs,"y",0.0f,"z",zs,"time",0.3f,"delay",0.50f,"easetype",iTween.EaseType.easeInQuad));
			yield return new WaitForSeconds(2.1f);
			iTween.MoveTo(this.gameObject,mypos,0.5f);
			
			yield return new WaitForSeconds(0.5f);
			transform.position=mypos;
			
			// A ball still parented here was not released during the dunk, so the player resets
			// and drops it.
			if(Bball.transform.parent){
				nowShot=0;
				anim.SetTrigger("idling");
				GetComponent<Collider>().enabled=true;
				StartCoroutine("lookballs");
				isAnim=true;
				Bball.GetComponent<Rigidbody>().useGravity = true;
				Bball.transform.parent = null;
			}
			
		}else{
			anim.SetTrigger("isSHOT");
		}
		yield return null;
	}
	
	void passing(){
		GetComponent<Collider>().enabled=false;
		anim.SetTrigger("isPASS");
		// Integer Random.Range excludes the upper bound, so this adds 0, 1 or 2.
		DunkPoint+=Random.Range(0,3);
	}
	
	public IEnumerator shooot(string a){
		if(!shooting){
			shooting=true;
			// With ShotAqq 0 and shotPow 1, the force lies between 0.95 and 1.05 times the ring
			// distance.
			float rdm=Random.Range(0.95f-ShotAqq,1.05f+(ShotAqq/2));
			rdm=rdm*shotPow;
			float hi_rad=Random.Range(1.4f,1.6f);
			taget = (ring.transform.position - hand.transform.position).normalized * (distance*rdm);
			// Adds lift of the distance divided by 1.4 to 1.6: distance 10 with hi_rad 1.5 adds
			// about 6.7 upward.
			pow = new Vector3(taget.x, taget.y + distance/hi_rad, taget.z);
			Bball.GetComponent<Rigidbody>().angularVelocity = new Vector3(-40,0,0);
			Bball.transform.GetComponent<Rigidbody>().AddForce(pow);
			Bball.GetComponent<Rigidbody>().useGravity = true;
			Bball.transform.parent = null;
			AudioSource.PlayClipAtPoint(sound1, Camera.main.transform.position,0.6f);
			if(scr==2){
				master.teamShot++;
			}else if(scr==3){
				master.team3Shot++;
			}
			master.gameScore+=300;
			yield return null;
		}
	}
	
	public IEnumerator duunk(string a){
		if(!shooting){
			shooting=true;
			taget = (ring.transform.position - hand.transform.position).normalized * distance;
			pow = new Vector3(0, -14f, 0);
			master.isDunk=true;
			Bball.transform.GetComponent<Rigidbody>().AddForce(pow);
			Bball.GetComponent<Rigidbody>().useGravity = true;
			Bball.transform.parent = null;
			AudioSource.PlayClipAtPoint(sound1, Camera.main.transform.position,0.6f);
			AudioSource.PlayClipAtPoint(sound3, Camera.main.transform.position,0.6f);
			if(scr==2){
				master.teamShot++;
			}
			master.gameScore+=1600;
			// Catching resumes after 0.5 seconds, but shooting and master.isDunk stay set for 3.5
			// more seconds, 4 in all.
			yield return new WaitForSeconds(0.5f);
			GetComponent<Collider>().enabled=true;
			StartCoroutine("lookballs");
			isAnim=true;
			yield return new WaitForSeconds(3.5f);
			master.isDunk=false;
			shooting=false;
		}
	}
	
	
	/// <summary>
	/// Stops tracking and the freeze check, turns the figure round and raises it by 0.2 every 0.01
	/// seconds until y reaches 2 (ten steps from ground level), then hides it.
	/// </summary>
	IEnumerator hiden(){
		StopCoroutine("lookballs");
		StopCoroutine("freezCheck");
		transform.eulerAngles = new Vector3(0,-180,0);
		Vector3 hights;
		hights = transform.position;
		GetComponent<Collider>().enabled=false;
		shadow.GetComponent<SpriteRenderer>().enabled=false;
		while(transform.position.y<2){
			hights.y+=0.2f;
			transform.position=hights;
			yield return new WaitForSeconds(0.01f);
		}
		men.GetComponent<Renderer>().enabled=false;
		nomber.GetComponent<SpriteRenderer>().enabled=false;
	}
	/// <summary>
	/// Lowers the figure from y 2 in steps of 0.2, then snaps it to exactly 0, because repeated
	/// float steps need not land on zero.
	/// </summary>
	IEnumerator Unhide(){
		StartCoroutine("lookballs");
		StartCoroutine("freezCheck");
		Vector3 hights;
		hights = transform.position;
		men.GetComponent<Renderer>().enabled=true;
		nomber.GetComponent<SpriteRenderer>().enabled=true;
		hights.y=2;
		while(transform.position.y>0){
			hights.y-=0.2f;
			transform.position=hights;
			yield return new WaitForSeconds(0.01f);
		}
		hights.y=0;
		transform.position=hights;
		shadow.GetComponent<SpriteRenderer>().enabled=true;
		GetComponent<Collider>().enabled=true;
	}
	
	/// <summary>
	/// Drops the figure by 2, then iTween moves it back up over 1.5 seconds.
	/// </summary>
	void Ups(){
		transform.position=new Vector3(transform.position.x,transform.position.y-2,transform.position.z);
		iTween.MoveTo(this.gameObject,new Vector3(transform.position.x,transform.position.y+2,transform.position.z),1.5f);
	}
}
