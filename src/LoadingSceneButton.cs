/*
 * Starts loading the named scene through SceneLoader when this object is clicked.
 */
using UnityEngine;

public class LoadingSceneButton : MonoBehaviour {

	public string scene;

	public virtual void OnMouseDown () {
		StartCoroutine( SceneLoader.Load( scene, 0 ) );
	}
}
