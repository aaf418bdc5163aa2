using UnityEngine;
using System.Collections;

/// <summary>
/// One reel of the slot machine, a child of the object that holds SlotCheker. It reads 0 while
/// it rolls.
/// </summary>
public class slot : MonoBehaviour {
	public int panel;
	public float rollTime = 2.0f;
	private Animator anim;

	void Start () {
		anim = GetComponent<Animator>();
	}
	IEnumerator Rolling (int x) {
		panel = 0;
		anim.SetBool("roll", true);
		yield return new WaitForSeconds(rollTime);
		anim.SetBool("roll", false);
		panel = x;
		anim.SetInteger("panel", x);
		transform.parent.SendMessage("isCheck");
	}
}
