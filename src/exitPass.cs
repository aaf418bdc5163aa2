/*
 * On leaving an animator state, re-enables the collider and isAnim on the Shot, so the player can
 * catch again.
 */
using UnityEngine;


public class exitPass : StateMachineBehaviour {
	public override void OnStateExit(Animator anim,AnimatorStateInfo stateInfo, int layerIndex) {
		anim.gameObject.GetComponent<Collider>().enabled=true;
		anim.gameObject.GetComponent<Shot>().isAnim=true;
	}
}
