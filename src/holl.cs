/*
 * Captures whatever hits it: the object is frozen, hidden and parked at the hole, then launched
 * toward targetOBJ about a second later while the score is raised. During master.DanceTime, if no
 * dance is running, a capture either starts the dance sequence (isDance, with BGM alongside) or
 * launches with a single balloon (pushBln). dancer holds the newest balloon, so each new one first
 * tells the old one to explode. hollAtk and attacks are further coroutines that drive the balloon
 * and the attackMK marker made in Start.
 */
using UnityEngine;
using System.Collections;

public class holl : MonoBehaviour {
	public GameObject targetOBJ;
	private Animator anim;
	public GameObject bln;
	private GameObject dancer;
	private GameObject atk;
	private GameObject attack;
	public AudioClip sound1;
	public AudioClip sound2;
	public AudioClip BGMs;
	public AudioClip yha;
	private GameObject[] plyers;
	public bool OK_dance;
	public Vector3[] Bpos = new Vector3[6];

	// Use this for initialization
	void Start () {
		anim = GetComponent <Animator>();
		//Resources//
		string bbo = "X_" + master.selectTeam;
		bln = Resources.Load (bbo) as GameObject;
		atk = Resources.Load ("attackMK") as GameObject;
		// The marker sits 2 up and 1.5 along world z from the hole and stays hidden until attacks
		// shows it.
		attack = Instantiate (atk,new Vector3(transform.position.x, transform.position.y + 2, transform.position.z + 1.5f),atk.transform.rotation);
		attack.GetComponent<Renderer> ().enabled = false;
		//他のオブジェクトの指定//
		plyers = GameObject.FindGameObjectsWithTag ("Player");
	}

	void OnCollisionEnter (Collision c)
	{
		// The collider goes off at once so no second capture starts; the push coroutines turn it
		// on again at their end, 1.3 s later.
		GetComponent<Collider>().enabled = false;
		anim.SetTrigger("close");
		c.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
		c.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		c.gameObject.GetComponent<Renderer> ().enabled = false;
		c.gameObject.GetComponent<Rigidbody>().useGravity = false;
		Vector3 pos = transform.position;
		// The object is parked at the hole's x and z with y at 0.5, invisible and without gravity,
		// until a push coroutine releases it.
		pos.y = 0.5f;
		c.gameObject.transform.position = pos;
		//ダンスタイムだったら//
		if(master.DanceTime){
			if(!master.isDancing){
				master.DanceTime = false;
				// Integer Random.Range excludes the upper bound, so z is 0 to 4 and the dance
				// starts with chance 1 in 5; OK_dance forces it once and is then cleared.
				int z = Random.Range(0, 5);
				if(OK_dance){OK_dance = false;z=0;}
				switch(z){
				//風船五連派生//
				case 0:
					StartCoroutine("isDance",c.gameObject);
					break;
				//通常風船出現//
				default:
					StartCoroutine("pushBln",c.gameObject);
					break;
				}

			}else{
				// While a dance is running, captures launch normally.
				StartCoroutine("push",c.gameObject);
			}
		//ノーマルなら普通のプッシャー//
		}else{
			StartCoroutine("push",c.gameObject);
		}
	}
	//ダンス五連//
	IEnumerator isDance(GameObject c) {
		master.isDanceCall = true;
		master.isDancing = true;
		if(dancer){dancer.SendMessage("isExplo");}
		// Every Player-tagged object is hidden in turn, 0.15 s apart, with a sound for each.
		plyers = GameObject.FindGameObjectsWithTag ("Player");
		foreach(GameObject pl in plyers)
		{
			pl.SendMessage ("hiden");
			GetComponent<AudioSource>().PlayOneShot (sound1);
			yield return new WaitForSeconds (0.15f);
		}
		//速度替え//
		GameObject seaf = GameObject.Find("seafs");
		// Any object named seafs is destroyed and CalledFst cleared before pass 0 below loads the
		// fast scene again.
		if(seaf){Destroy(seaf); master.CalledFst = false;}
		
		// Pass 0 loads the fast scene and starts BGM; passes 1 to 6 each place a dancing mascot
		// with HP 7 at Bpos[0] to Bpos[5], 0.3 s apart.
		for (int x = 0; x < 7; x++) {
			if(x == 0){
				UnityEngine.SceneManagement.SceneManager.LoadScene ("fast",UnityEngine.SceneManagement.LoadSceneMode.Additive);
				master.CalledFst = true;
				StartCoroutine ("BGM");
			}else{
				dancer = Instantiate (bln, Bpos[x-1], bln.transform.rotation);
				dancer.GetComponent<mascot>().dance = true;	
				dancer.GetComponent<mascot>().HP = 7f;
			}
			GetComponent<AudioSource>().PlayOneShot (sound2);
			yield return new WaitForSeconds (0.3f);
		}
		yield return null;
		// isDanceCall is cleared only after all six mascots are placed, and the captured object is
		// then launched by the normal push.
		master.isDanceCall = false;
		StartCoroutine ("push",c.gameObject);
	}
	IEnumerator BGM()
	{
		// BGM runs alongside isDance: after 3 s it plays the music, waits its full length, tells
		// every mascot to idle, then removes them one by one.
		yield return new WaitForSeconds(3.0f);
		GetComponent<AudioSource>().PlayOneShot (BGMs);
		yield return new WaitForSeconds (BGMs.length);
		GameObject[] mascots = GameObject.FindGameObjectsWithTag ("mascot");
		foreach(GameObject mas in mascots){
			mas.SendMessage ("idles");
		}
		yield return new WaitForSeconds(1.0f);
		//Sppedリセット//
		GameObject seaf = GameObject.Find("seafs");
		if(seaf){Destroy(seaf); master.CalledFst = false;}
		foreach(GameObject mas in mascots){
			Destroy(mas);
			GetComponent<AudioSource>().PlayOneShot (sound1);
			yield return new WaitForSeconds (0.1f);
		}
		// isDancing stays true until the mascots are gone, so captures in between take the plain
		// push path.
		master.isDancing = false;
		GetComponent<AudioSource>().PlayOneShot (yha);
		yield return new WaitForSeconds (0.05f);
		plyers = GameObject.FindGameObjectsWithTag ("Player");
		foreach(GameObject pl in plyers){
			pl.SendMessage ("Unhide");
		}
	}

	IEnumerator push (GameObject c) {
		GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().Play ();
		anim.SetTrigger ("open");
		yield return new WaitForSeconds(0.5f);
		c.gameObject.GetComponent<Renderer> ().enabled = true;
		// The launch force of 50 points from the hole toward targetOBJ; this path adds 2000 to the
		// score.
		Vector3 vel = (targetOBJ.transform.position - transform.position).normalized * 50f;
		c.GetComponent<Rigidbody>().AddForce(vel);
		c.gameObject.GetComponent<Rigidbody>().useGravity = true;
		master.gameScore += 2000;
		yield return new WaitForSeconds(0.3f);
		GetComponent<Collider>().enabled = true;
	}
	//バルーン舞う (ダンスタイム)//
	IEnumerator pushBln (GameObject c) {
		if(dancer){dancer.SendMessage("isExplo");}
		GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().Play ();
		anim.SetTrigger ("open");
		yield return new WaitForSeconds(0.5f);
		c.gameObject.GetComponent<Renderer> ().enabled = true;
		Vector3 vel = (targetOBJ.transform.position - transform.position).normalized * 50f;
		c.GetComponent<Rigidbody>().AddForce(vel);
		c.gameObject.GetComponent<Rigidbody>().useGravity = true;
		// pushBln scores 6000 instead of 2000, and after launching it places a balloon at the
		// hole, facing targetOBJ, as a child of the hole.
		master.gameScore += 6000;
		yield return new WaitForSeconds(0.3f);
		dancer = Instantiate (bln, transform.position, bln.transform.rotation);
		dancer.transform.LookAt (targetOBJ.transform.position);
		dancer.tag = "Untagged";
		dancer.transform.parent = gameObject.transform;
		dancer.name = "myBaloon";
		dancer.SendMessage("Ups");
		GetComponent<Collider>().enabled = true;
	}
	//バルーン舞う//
	IEnumerator hollAtk (int sc) {
		if(dancer){dancer.SendMessage("isExplo");}
		yield return new WaitForSeconds(0.5f);
		master.gameScore += sc;
		// hollAtk adds sc to the score after 0.5 s and places the balloon at targetOBJ, facing
		// back at the hole.
		dancer = Instantiate (bln, targetOBJ.transform.position, bln.transform.rotation);
		dancer.transform.LookAt (transform.position);
		dancer.tag = "Untagged";
		dancer.transform.parent = gameObject.transform;
		dancer.name = "myBaloon";
		dancer.SendMessage("Ups777");
	}
	//ダンスタイム攻撃開始//
	IEnumerator attacks () {
		if(OK_dance){
			attack.SendMessage ("isGold");
		}else{
			attack.SendMessage ("isNormal");
		}
		if(dancer){
			// Only a balloon whose x equals the hole's exactly is exploded here.
			if(dancer.transform.position.x == transform.position.x){
				dancer.SendMessage("isExplo");
			}
		}
		attack.GetComponent<Renderer> ().enabled = true;
		attack.SendMessage ("se");
		float tim = 0.0f;
		// The marker stays visible until 40 s pass or master.DanceTime is cleared elsewhere,
		// whichever comes first; DanceTime is then set false.
		while(tim < 40.0f){
			tim+=Time.deltaTime;
			if(!master.DanceTime){break;}
			yield return null;
		}
		yield return null;
		GetComponent<AudioSource>().PlayOneShot (sound1);
		attack.GetComponent<Renderer> ().enabled = false;
		master.DanceTime = false;
	}
}
