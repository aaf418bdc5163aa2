/*
 * Runs one quarter of play. Awake loads the team scene (SVL if none is chosen) and the fast scene
 * additively, and Start resets the shared master flags, finds the scene objects by name, then
 * starts the fade-in and the per-frame gameChecker loop. gameChecker switches gravity and the
 * shot-area colliders each frame by master.air, and handles fouls by setting up the ball again.
 * When enemy fouls drive master.Balls below zero, it hands over to EndQTR, which saves a new high
 * score, fades out and loads the end scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gameReferee : MonoBehaviour {
	private GameObject shotArea;
	private GameObject shotArea2;
	private GameObject Shatter;
	
	public AudioClip ahaa;
	public AudioClip charr;
	private GameObject Bball;
	public GameObject endLamp;
	public Image fades;
	
	
	void Awake () {
		// SCENE DATA LOAD
		if(master.selectTeam == null){
			master.selectTeam = "SVL";
		}
		// Both loads are additive, so the team and fast scenes sit alongside this one; CalledFst
		// records that fast is loaded.
		UnityEngine.SceneManagement.SceneManager.LoadScene (master.selectTeam, UnityEngine.SceneManagement.LoadSceneMode.Additive);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("fast", UnityEngine.SceneManagement.LoadSceneMode.Additive);
		master.CalledFst = true;
	}
	
	void Start ()
	{
		// With Balls at 2 the quarter ends on the third enemy foul: 2 becomes 1, then 0, then -1,
		// which is below zero.
		master.Balls = 2;
		master.QTR++;  //ピリオド加算//
		//main prm
		master.air		 = false;
		master.isFoul  	 = false;
		master.enemyShot = false;
		master.onFoop	 = false;
		master.isShoot = false;
		master.DanceTime = false;
		master.isDancing = false;
		master.isDanceCall = false;
		master.lampA 	 = false;
		master.lampB	 = false;
		master.isDunk = false;
		master.setTime = "ready";
		//HOLL PRM
		master.hall = GameObject.Find("Gold-hole");
		shotArea = GameObject.Find ("Shot_wall");
		shotArea2 = GameObject.Find ("Area_wall");
		Shatter = GameObject.Find ("door");
		Bball = GameObject.Find ("basketball");
		// PinGravity uses shotArea and shotArea2, so it must run after the finds above.
		PinGravity ();
		StartCoroutine ("gameChecker");
		endLamp.GetComponent<Renderer>().enabled = false;
		StartCoroutine ("fadeIN");
	}
	//QTR CALL//
	IEnumerator fadeIN(){
		fades.color = new Color (0f,0f,0f,1f);
		fades.enabled = true;
		Color clear = new Color (0f,0f,0f,0f);
		yield return new WaitForSeconds(0.5f);
		// The overlay goes from black to clear over 3 seconds, and the waits below also total 3
		// seconds, so the image is disabled as the cross-fade ends.
		fades.CrossFadeColor (clear,3f,false,true);
		yield return new WaitForSeconds(1.0f);
		if(master.QTR == 1){GetComponent<AudioSource> ().PlayOneShot(charr);}
		yield return new WaitForSeconds(2.0f);
		fades.enabled = false;
	}
	IEnumerator fadeOut(){
		yield return new WaitForSeconds(3f);
		fades.color = new Color (0f,0f,0f,0f);
		Vector4 c = fades.color;
		fades.enabled = true;
		float t = 0.0f;
		// Alpha is t / 3, so after 1.5 s of frame time the overlay is half opaque.
		while(t < 3.0f){
			t += Time.deltaTime;
			c.w = t / 3.0f;
			fades.color = c;
			yield return null;
		}
		yield return new WaitForSeconds(3f);
	}
	IEnumerator gameChecker (){
		float tt = 0f;
		bool hint = false;
		while(true){
			// 第3ピンチのチェック SE //
			if(Bball.transform.position.z < 1.5f && Bball.transform.position.z > -5.9f){
				master.isPinch = true;
			}else{
				master.isPinch = false;
			}
			if(master.setTime == "ready"){
				tt+=Time.deltaTime;
				// tt only grows while setTime is "ready" and is never reset, so time from separate
				// ready spells adds up; the hint flag limits the hints load to once per checker
				// run.
				if(tt > 7.0f && !hint){
					hint = true;
					UnityEngine.SceneManagement.SceneManager.LoadScene("hints",UnityEngine.SceneManagement.LoadSceneMode.Additive);
					//hintはNow Loading的なものです。
				}
			}
			// Clearing the flag consumes the foul, so each one is handled once; an enemy foul
			// costs a ball, any other foul only plays the source's default clip.
			if(master.isFoul){
				master.isFoul = false;
				if(master.enemyShot){
					master.enemyShot = false;
					//エネミ１０秒ルール//
					GetComponent<AudioSource> ().PlayOneShot (ahaa);
					master.Balls--;
					if(master.Balls < 0){
						StartCoroutine("EndQTR");
						// Leaving the loop ends gameChecker, so gravity switching and foul
						// handling stop for the rest of the quarter.
						break;
					}
				}else{
					GetComponent<AudioSource> ().Play ();
				}
				PinGravity();
				StartCoroutine("SetBall");
			}
			//重力変更//
			if(master.air){
				RealGravity();
			}else{
				PinGravity();
			}
			yield return null;
		}
	}
	//-----------------------------------//
	// RULH CHENGE
	private void RealGravity ()
	{
		// RealGravity and PinGravity each set gravity and the collider state of both walls, one
		// the reverse of the other.
		shotArea.GetComponent<Collider>().enabled = false;
		shotArea2.GetComponent<Collider>().enabled = false;
		Physics.gravity = master.Rgravity;
	}
	private void PinGravity ()
	{
		Physics.gravity = master.gravity;
		shotArea.GetComponent<Collider>().enabled = true;
		shotArea2.GetComponent<Collider>().enabled = true;
	}
	
	IEnumerator EndQTR()
	{
		master.setTime = "Qend";
		// The score and team are saved only when the score beats master.HighScore.
		if(master.gameScore > master.HighScore){
			PlayerPrefs.SetInt("HIGHScore", master.gameScore);
			PlayerPrefs.SetString("Team", master.selectTeam);
			PlayerPrefs.Save();
		}
		Bball.SendMessage("EndQTR");
		StartCoroutine ("fadeOut");
		// fadeOut waits 3 s and then darkens for 3 s, so the screen is black at about 6 s, just
		// before the end scene loads at 6.5 s.
		yield return new WaitForSeconds(1.5f);
		endLamp.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(5.0f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("end");
	}
	//-----------------------------------//
	//-----------------------------------//
	void onring ()
	{
		master.air = true;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
	}
	IEnumerator SetBall ()
	{
		PinGravity ();
		// SetBall and unhevyness are sent by name, so the basketball and the door must have
		// methods with those names.
		Bball.SendMessage ("SetBall");
		Shatter.SendMessage ("unhevyness");
		yield return null;
	}
}
