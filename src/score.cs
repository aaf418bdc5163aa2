using UnityEngine;

public class score : MonoBehaviour {
	// Marks a shot worth scr in the air, as a player's shot does.
	void shootingNow (int scr) {
		master.isShoot = true;
		master.NowScore = scr;
	}
}
