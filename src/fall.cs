using UnityEngine;

public class fall : MonoBehaviour {
	private GameObject shatter;
	public AudioClip sound4;
	void OnCollisionEnter (Collision ball)
	{
		// Zero the speed before SetBall so the ball resets from rest.
		ball.rigidbody.velocity = Vector3.zero;
		ball.gameObject.SendMessage("SetBall");
		shatter.SendMessage ("unhevyness");
		AudioSource.PlayClipAtPoint (sound4, transform.position);
	}

	void Start () {
		shatter = GameObject.Find ("door");
	}
}
