using UnityEngine;

/// <summary>
/// Exposes a public flag R; FixedUpdate and check have empty bodies.
/// </summary>
public class buttons : MonoBehaviour {
	public bool R;

	void FixedUpdate () {
	}
	void check(){
	}
}
