using UnityEngine;

[System.Serializable]
public class BackButton : MonoBehaviour {
	
	public int levelToLoad;
	
	
	public BackButton () {
		levelToLoad = -1;
	}
	
	
	public virtual void  Update () {
		
		if(Input.GetKey(KeyCode.Escape)){
			
			// Timescale is restored so a paused game does not carry into the next level. GetKey
			// fires every frame while the key is held.
			Time.timeScale = 1;
			
			if(levelToLoad > -1)
				Application.LoadLevel(levelToLoad);
			else
				Application.Quit();
		}
	}
}
