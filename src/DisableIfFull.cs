/*
 * Destroys its own game object as soon as it wakes.
 */
using UnityEngine;

public class DisableIfFull : MonoBehaviour {

	public virtual void Awake () {
		Destroy( gameObject );
	}
}
