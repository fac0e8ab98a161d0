/*
 * Starts an analytics session and keeps this object across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class AnaliticsStartSession : MonoBehaviour {
	
	public virtual void  Start() {
		DontDestroyOnLoad(gameObject);
		GoogleAnalyticsV3.getInstance().StartSession();
	}
}
