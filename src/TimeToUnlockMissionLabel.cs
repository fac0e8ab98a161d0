/*
 * Each frame, writes the time left until timeToUnlock into the attached text mesh, and enables the
 * renderers only while that time is positive. Once the countdown reaches zero, MissionManager
 * updates the missions a single time. The updated latch prevents repeated calls and is cleared
 * whenever time left becomes positive again.
 */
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

	public void Update () {

		bool on = false;
		System.TimeSpan timeLeft;

		if (timeToUnlock != null) {
			timeLeft = timeToUnlock.Subtract(System.DateTime.Now);
			// Whole seconds only: 01:02:03.45 shows as 01:02:03, and a day more as 1.01:02:03.
			text.text = System.TimeSpan.FromSeconds((long)timeLeft.TotalSeconds).ToString();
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
