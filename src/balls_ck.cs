/*
 * Each frame shows master.Balls as three icons, lighting b1 first, then b2, then b3; values
 * outside 0 to 3 leave the icons unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class balls_ck : MonoBehaviour {
	public Image b1;
	public Image b2;
	public Image b3;
	
	public Sprite offBall;
	public Sprite onBall;
	
	void Start () {
	
	}
	
	void Update () {		
		switch(master.Balls){
			case 0:
				b3.sprite=offBall;
				b2.sprite=offBall;
				b1.sprite=offBall;
				break;
			case 1:
				b3.sprite=offBall;
				b2.sprite=offBall;
				b1.sprite=onBall;
				break;
			case 2:
				b3.sprite=offBall;
				b2.sprite=onBall;
				b1.sprite=onBall;
				break;
			case 3:
				b3.sprite=onBall;
				b2.sprite=onBall;
				b1.sprite=onBall;
				break;
		}
	}

}
