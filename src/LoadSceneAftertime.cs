/*
 * Waits delay seconds (five by default), then starts loading the named scene through SceneLoader.
 */
using UnityEngine;
using System.Collections;

public class LoadSceneAftertime : MonoBehaviour {

	public float delay;
	public string scene;

	public LoadSceneAftertime(){
		delay = 5;
	}

	public virtual  IEnumerator Start () {
		yield return new WaitForSeconds( delay );
		StartCoroutine( SceneLoader.Load( scene, 0 ) );
	}
}
