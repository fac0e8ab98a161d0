/*
 * Every 0.2 seconds, shows only the planeInfo entry at Settings.planeIndex, and hides all entries
 * when that index is -1. The stored index skips the work when nothing changed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AirplaneDetails : MonoBehaviour {
	
	int planeIndex;
	public GameObject[] planeInfo;
	
	
	public AirplaneDetails () {
		planeIndex = -1;
	}
	
	
	public virtual void  Start() {
		Refresh();
		StartCoroutine(Idle());
	}
	
	public virtual IEnumerator Idle() {
		while(true)
		{
			yield return new WaitForSeconds(0.2f);
			Refresh();
		}
	}
	
	public virtual void Refresh() {
		
		if(Settings.planeIndex == planeIndex)
			return;
			
		for(var i=0; i<planeInfo.Length; i++)
		{
			planeInfo[i].SetActive(false);
		}
		
		if(Settings.planeIndex > -1)
			planeInfo[Settings.planeIndex].SetActive(true);
			
		planeIndex = Settings.planeIndex;
	}
}
