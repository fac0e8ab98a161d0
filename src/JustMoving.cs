/*
 * Moves the object at a fixed local-space velocity, one unit per second downward by default.
 */
using UnityEngine;

public class JustMoving : MonoBehaviour {

	public Vector3 speed;

	public JustMoving(){
		speed = Vector3.down;
	}

	public virtual void FixedUpdate () {
		transform.Translate( speed * Time.fixedDeltaTime );
	}
}
