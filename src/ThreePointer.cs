using UnityEngine;

public class ThreePointer : MonoBehaviour {


	GameObject grav;
	GameObject ballc;
	GameObject ring;
	public float power = 18; // 슛 파워
	public int scr = 2; // 점수
	public Vector3 taget; // 날아가는 방향
	float distance;
	public AudioClip sound1;
	public int isShot = 2;
	int counter;
	GameObject gool;
	
	void Start(){
		gool = GameObject.Find ("Score");
		grav = GameObject.Find ("pinball");
		ballc = GameObject.Find ("basketball"); // 게임에서 보이는 공
		ring = GameObject.Find ("backboad"); // 골대 위치 찾기
		distance = Vector3.Distance (ring.transform.position, transform.position); // 백보드와 나의거리
		// Aim overshoots the backboard by a random 10 to 20.5 percent of the distance, e.g.
		// distance 10 gives a vector of length 11 to 12.05.
		taget = (ring.transform.position - transform.position).normalized * (distance*Random.Range(1.1f,1.205f));
	}

	void OnCollisionEnter (Collision catching) {
		// The first isShot hits only knock the ball back horizontally and fade green and blue by
		// 1/isShot each, so after isShot hits the bumper is red.
		if (counter < isShot) {
			Vector3 v = (catching.transform.position - transform.position).normalized*30 ; // 내 위치에서 날아온 방향으로 다시 튕기자
			v.y = 0;
			catching.rigidbody.AddForce (v);
			GetComponent<Renderer> ().material.color -= new Color (0, 1f/isShot, 1f/isShot, 0);
			counter++;
		} else if (counter == isShot) {
			gool.SendMessage ("shootingNow", scr);

			Vector3 hide = new Vector3 (transform.position.x, 2f, transform.position.z); // 내 위치 고도만 2 로 올려서 원위치하자
			grav.SendMessage ("RealGravity"); // 현재 중력 초기화

			// Velocity is cleared before the launch force so earlier motion doesn't add to the
			// shot.
			catching.rigidbody.velocity = Vector3.zero;
			catching.rigidbody.angularVelocity = Vector3.zero;
			ballc.SendMessage ("onring", hide); // 실제 공 올려 가운데 위치
			// Extra lift of distance/4 arcs the ball over the rim.
			catching.transform.GetComponent<Rigidbody>().AddForce (taget.x, taget.y+distance/4, taget.z-1.5f); // 골대로 날아가고
			AudioSource.PlayClipAtPoint (sound1, transform.position);
			counter = 0;
			gameObject.GetComponent<Renderer> ().material.color = Color.white;
		}
	}
}
