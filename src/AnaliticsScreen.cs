/*
 * Logs the screen name to Google Analytics on each enable and sends it at once.
 */
using UnityEngine;

[System.Serializable]
public class AnaliticsScreen : MonoBehaviour {
	public string screen;
	
	public virtual void OnEnable () {
		GoogleAnalyticsV3.getInstance().LogScreen(screen);
		GoogleAnalyticsV3.getInstance().DispatchHits();
	}
}
