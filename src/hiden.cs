/*
 * Destroys its own object when a mouse press on it is released.
 */
using UnityEngine;

public class hiden : MonoBehaviour {
	void OnMouseUp ()
	{
		Destroy (this.gameObject);
	}
}
