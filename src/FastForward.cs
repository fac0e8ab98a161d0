/*
 * Each press of the F key toggles the global time scale between timeSpeed (five by default) and
 * normal speed.
 */
using UnityEngine;

public class FastForward : MonoBehaviour {

	public float timeSpeed;
	bool speededUp;

	public FastForward(){
		timeSpeed = 5;
	}

	public virtual void Update () {

		if( Input.GetKeyDown( KeyCode.F )){
			
			speededUp = !speededUp;

			if( speededUp )
				Time.timeScale = timeSpeed;
			else
				Time.timeScale = 1;
		}
	}
}
