using UnityEngine;

/// <summary>
/// The in-mission interface: closing it lets play go on.
/// </summary>
[System.Serializable]
public class MissionInterface : MonoBehaviour {

	public static void Close () {
		Settings.pause = false;
		Time.timeScale = 1;
	}
}
