/*
 * Freezes game time while the space key is held and restores normal speed on release.
 */
using UnityEngine;

public class pauza : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
		if( Input.GetKeyDown("space") )
			Time.timeScale = 0;
		else if( Input.GetKeyUp("space") )
			Time.timeScale = 1;
	}
}
