/*
 * On awake, writes the mode3d flag (true by default) into Settings.
 */
using UnityEngine;

public class Force2DMode : MonoBehaviour {

	public bool mode3d;
	
	public Force2DMode(){
		mode3d = true;
	}
	
	public virtual void Awake () {
		Settings.mode3D = mode3d;	
	}
}
