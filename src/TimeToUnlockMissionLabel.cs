using UnityEngine;

[System.Serializable]
public class TimeToUnlockMissionLabel : MonoBehaviour {

	TextMesh text;
	public Renderer[] renderers;
	public System.DateTime timeToUnlock;
	bool updated;

   	public void Start () {
		text = GetComponent<TextMesh>();
	}

	/// <summary>
	/// Renderers stay shown only while time remains; the first tick at or past zero asks
	/// MissionManager to refresh missions, once until the countdown restarts.
	/// </summary>
	public void Update () {

		bool on = false;
		System.TimeSpan timeLeft;

		if (timeToUnlock != null) {
			timeLeft = timeToUnlock.Subtract(System.DateTime.Now);
			// Cuts the fractional seconds off the TimeSpan text, so a value like 01:02:03.45 shows
			// as 01:02:03.
			text.text = timeLeft.ToString().Split("."[0])[0];
			if (timeLeft.TotalSeconds > 0) {
				on = true;
				updated = false;
			} else {
				if (!updated) {
					updated = true;
					MissionManager.instance.UpdateMissions();
				}
			}
		}

		foreach (Renderer rr in renderers) rr.enabled = on;
	}


}
