/*
 * Passes hit messages on to pParent. When a smoke prefab is set and no smoke instance exists, it
 * also spawns one parented to this object.
 */
using UnityEngine;

public class HitCollider : MonoBehaviour {

	public GameObject pParent;
	public GameObject smoke;
	GameObject mysmoke;
	
	public virtual void Start () {
		// With no parent to forward hits to, the component removes itself.
		if( !pParent){
			Destroy(this);	
		}
	}

	public virtual void HitByPlayer (Missile missile) {
		pParent.SendMessage("HitByPlayer",missile);

		if( !mysmoke && smoke  ){
			mysmoke = Instantiate( smoke, transform.position, transform.rotation ) as GameObject;
			mysmoke.transform.parent = transform;
		}
	}

	public virtual void Hit (Missile missile) {
		pParent.SendMessage("Hit",missile);

		if( !mysmoke && smoke  ){
			mysmoke = Instantiate( smoke, transform.position, transform.rotation ) as GameObject;
			mysmoke.transform.parent = transform;
		}
	}
}
