using UnityEngine;

[System.Serializable]
public class BackButton : MonoBehaviour {
	
	public int levelToLoad;
	
	
	public BackButton () {
		levelToLoad = -1;
	}
	
	
	public virtual void  Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			// Timescale is restored so a paused game does not carry into the next level. Only the
			// press counts, not the frames the key is held.
			Time.timeScale = 1;
			
			if(levelToLoad > -1)
				Application.LoadLevel(levelToLoad);
			else
				Application.Quit();
		}
	}
}
