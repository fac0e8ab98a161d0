using System;
using UnityEngine;

/// <summary>
/// The hangar's missions: which may be played, their markers on the two maps (stars of the game
/// mode, lock, time to unlock), the pawn on the current mission, and the chosen plane.
/// </summary>
[System.Serializable]
public class MissionManager : MonoBehaviour {

	[NonSerialized]
	public static MissionManager instance;

	/// <summary>
	/// When a mission was first completed; the next one unlocks timeToUnlock later.
	/// </summary>
	[NonSerialized]
	public static DateTime missionCompleteTime = DateTime.MinValue;
	public static readonly TimeSpan timeToUnlock = TimeSpan.FromMinutes(10);
	public const int missionsPerMap = 10;

	// One marker per mission, each with the children Star0..Star2, Lock and a TimeToUnlockMissionLabel.
	public GameObject[] missions;
	public Material starActive;
	public Material starInactive;
	public PionekMoveToPos pawn;

	public virtual void Awake () {
		instance = this;
		Settings.planeIndex = PlayerPrefs.GetInt("PlaneIndex", 0);
		LoadMissionCompleteTime();
	}

	public virtual void Start () {
		UpdateMissions();
	}

	public virtual void SetPlaneIndex (int i) {
		Settings.planeIndex = i;
		PlayerPrefs.SetInt("PlaneIndex", i);
		PlayerPrefs.Save();
	}

	public virtual void UpdateMissions () {
		for (int m = 0; m < missions.Length; m++) {
			Transform marker = missions[m].transform;
			int stars = ProgressManager.GetStars(m, Settings.gameMode);
			for (int s = 0; s < 3; s++)
				marker.FindChild("Star" + s).renderer.material = s < stars ? starActive : starInactive;
			marker.FindChild("Lock").gameObject.SetActive(!IsMissionActive(m));
			TimeToUnlockMissionLabel label = (TimeToUnlockMissionLabel)marker.GetComponentInChildren(typeof(TimeToUnlockMissionLabel));
			if (label)
				label.timeToUnlock = GetUnlockTime(m);
		}

		// After the last mission, the last one stays the one to play.
		int current = Mathf.Min(PlayerPrefs.GetInt("MissionIndex", Settings.DemoMission), missions.Length - 1);
		PlayerPrefs.SetInt("MissionIndex", current);
		if (pawn && current >= 0)
			pawn.SetPos(missions[current].transform.position);
	}

	/// <summary>
	/// MissionIndex becomes the furthest mission that may be played on the map just shown.
	/// </summary>
	public virtual void SetMissionLast (bool firstMap) {
		int first = firstMap ? 0 : missionsPerMap;
		for (int m = first + missionsPerMap - 1; m >= first; m--) {
			if (IsMissionActive(m)) {
				PlayerPrefs.SetInt("MissionIndex", m);
				PlayerPrefs.Save();
				break;
			}
		}
		UpdateMissions();
	}

	/// <summary>
	/// The first mission, a completed one, or the one after a completed mission once its unlock
	/// time has passed.
	/// </summary>
	public static bool IsMissionActive (int m) {
		if (m == 0 || ProgressManager.IsMissionCompleted(m, Settings.gameMode))
			return true;
		return ProgressManager.IsMissionCompleted(m - 1, Settings.gameMode) && DateTime.Now >= GetUnlockTime(m);
	}

	public static DateTime GetUnlockTime (int m) {
		if (m == 0 || !ProgressManager.IsMissionCompleted(m - 1, Settings.gameMode) || ProgressManager.IsMissionCompleted(m, Settings.gameMode))
			return DateTime.MinValue;
		return missionCompleteTime + timeToUnlock;
	}

	public static void LoadMissionCompleteTime () {
		long ticks;
		missionCompleteTime = long.TryParse(PlayerPrefs.GetString("MissionCompleteTime", ""), out ticks) ? new DateTime(ticks) : DateTime.MinValue;
	}

	public static void ApplyMissionCompleteTime () {
		missionCompleteTime = DateTime.Now;
		PlayerPrefs.SetString("MissionCompleteTime", missionCompleteTime.Ticks.ToString());
		PlayerPrefs.Save();
	}
}
