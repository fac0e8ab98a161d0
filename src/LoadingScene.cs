/*
 * After a three-second pause, loads a scene asynchronously: the scene named here, or
 * SceneLoader.sceneToLoad when the field is empty.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {
	public string scene;
	
	public LoadingScene(){
		scene = string.Empty;
	}
	
	public virtual IEnumerator Start () {
		Debug.Log("Loadfing Scene :" + (scene.Length > 0 ? scene : SceneLoader.sceneToLoad) );
		yield return new WaitForSeconds(3.0f);
		
		AsyncOperation async = Application.LoadLevelAsync(scene.Length > 0 ? scene : SceneLoader.sceneToLoad);
		
		yield return async;
	}
}
