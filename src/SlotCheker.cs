/*
 * isCheck reads the panel numbers of the slot-tagged objects. If the three values agree, it plays
 * the slot sound and awards the prize for that panel: points, a comment text, and effects such as
 * rallying players, calling mascots, or starting the hall's attacks and dance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SlotCheker : MonoBehaviour {
	public AudioClip SlotSound;
	public AudioClip yeah;
	public AudioClip grate;
	
	void Start () {
	}
	
	void isCheck(){
		int a = 0;
		int b = 0;
		int c = 0;
		GameObject[] targets = GameObject.FindGameObjectsWithTag("slot");
		foreach (GameObject sl in targets){
			// Each variable takes a value only while it is still 0, so a zero panel is skipped and
			// only the first three non-zero panels count.
			if(a==0){
				a=sl.GetComponent<slot>().panel;
			}else if(b==0){
				b=sl.GetComponent<slot>().panel;
			}else if(c==0){
				c=sl.GetComponent<slot>().panel;
			}
		}
		// With no slots or only zero panels, all three are 0 and still match, so the sound plays
		// with no prize.
		if(a==b && b==c){
			GetComponent<AudioSource>().PlayOneShot(SlotSound);
			switch(a){
				case 1:
					master.gameScore+=6000;
					master.coments="Chance!";
					// Every Player-tagged object gets hey, which in Shot makes its next catch a
					// shot.
					GameObject[] team = GameObject.FindGameObjectsWithTag("Player");
					foreach (GameObject player in team){
						player.SendMessage("hey");
					}
					GetComponent<AudioSource>().PlayOneShot(yeah);
					break;
				case 2:
					master.gameScore+=4500;
					GameObject[] member = GameObject.FindGameObjectsWithTag("kick");
					bool exe=false;
					foreach (GameObject spot in member){
						// Only spots without a mascot out are called; exe records whether any was
						// called.
						if(!spot.GetComponent<call_bln>().call){
							exe=true;
							spot.SendMessage("calls");
						}
					}
					// When every spot is busy, the fast scene is added, and master.CalledFst stops
					// it from being added again.
					if(!exe && !master.CalledFst){
						SceneManager.LoadScene("fast",LoadSceneMode.Additive);
						master.CalledFst=true;
					}
					GetComponent<AudioSource>().PlayOneShot(yeah);
					master.coments="yeah!";
					break;
				case 3:
					master.gameScore+=10000;
					GetComponent<AudioSource>().PlayOneShot(yeah);
					break;
				case 4:
					master.gameScore+=16700;
					GetComponent<AudioSource>().PlayOneShot(grate);
					master.coments="777";
					master.hall.SendMessage("hollAtk",7700);
					master.DanceTime=true;
					master.hall.SendMessage("attacks");
					break;
				case 5:
					master.gameScore+=5000;
					GetComponent<AudioSource>().PlayOneShot(yeah);
					// Unlike the 777 prize, this one starts an attack only when no dance is
					// pending or running.
					if(!master.DanceTime && !master.isDancing){
						master.DanceTime=true;
						master.coments="ATTACK!";
						master.hall.SendMessage("attacks");
					}
					break;
				case 6:
					master.gameScore+=3300;
					GetComponent<AudioSource>().PlayOneShot(yeah);
					master.coments="333";
					master.hall.SendMessage("hollAtk",3300);
					break;
				default:break;
			}
		}
	}
}
