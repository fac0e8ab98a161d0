/*
 * Keeps its game object only in 3D mode, removing just this component there. In 2D mode it
 * destroys the whole object.
 */
using UnityEngine;

public class HideIn2D : MonoBehaviour { 

	public virtual void Start () {
		if( Settings.mode3D ){
			Destroy(this);
		}
		else{
			Destroy( gameObject);
		}
	}
}
