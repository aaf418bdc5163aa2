// A plain replacement of iTween, the tweening library that the game's scripts call, written from
// those calls alone: a tween is a component that moves or turns its object frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInQuad, easeInOutQuad }
	public enum LoopType { none, pingPong }

	Hashtable args;
	bool look;
	bool begun;
	float delay;
	float time;
	float elapsed;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) { h[args[i]] = args[i + 1]; }
		return h;
	}
	/// <summary>Keys x, y, z (an axis not given stays), time, delay, easetype, looptype.</summary>
	public static void MoveTo (GameObject target, Hashtable args) { Add(target, args, false); }
	public static void MoveTo (GameObject target, Vector3 position, float time) {
		MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
	}
	public static void LookTo (GameObject target, Vector3 looktarget, float time) {
		Add(target, Hash("looktarget", looktarget, "time", time), true);
	}

	static void Add (GameObject target, Hashtable args, bool look) {
		iTween t = target.AddComponent<iTween>();
		t.args = args;
		t.look = look;
		t.delay = Number(args, "delay", 0);
		t.time = Number(args, "time", 1);
	}

	void Update () {
		if (!begun) {
			delay -= Time.deltaTime;
			if (delay > 0) { return; }
			begun = true;
			from = look ? transform.eulerAngles : transform.position;
			if (look) {
				to = Transform.Facing(transform.position, (Vector3)args["looktarget"]);
				to = from + new Vector3(Turn(to.x - from.x), Turn(to.y - from.y), Turn(to.z - from.z));
			} else {
				to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
			}
		}
		elapsed += Time.deltaTime;
		float k = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		// With no easetype the move is linear here, while iTween eases out exponentially by
		// default.
		switch (args["easetype"]) {
			case EaseType.easeInQuad: k = k * k; break;
			case EaseType.easeInOutQuad: k = k < 0.5f ? 2 * k * k : 1 - 2 * (1 - k) * (1 - k); break;
		}
		Vector3 now = from + (to - from) * k;
		if (look) { transform.eulerAngles = now; } else { transform.position = now; }
		if (elapsed >= time) {
			if (LoopType.pingPong.Equals(args["looptype"])) {
				(from, to) = (to, from);
				elapsed = 0;
			} else {
				// The finished tween only disables itself; iTween removes its component.
				enabled = false;
			}
		}
	}

	static float Number (Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
	static float Turn (float degrees) { return ((degrees % 360) + 540) % 360 - 180; }
}
