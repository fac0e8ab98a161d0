/*
 * Destroys its game object in 3D mode. In 2D mode only this component is removed.
 */
using UnityEngine;

public class HideIn3D : MonoBehaviour {

	public virtual void Start () {
		if( Settings.mode3D ){
			Destroy( gameObject);
		}
		else{
			Destroy( this);
		}
	}
}
