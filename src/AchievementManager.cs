using UnityEngine;

/// <summary>
/// Progress of each achievement, kept in PlayerPrefs; the goal of each is read from its id.
/// </summary>
[System.Serializable]
public class AchievementManager {

	[System.NonSerialized]
	static AchievementManager instance;

	public static AchievementManager Instance () {
		if (instance == null)
			instance = new AchievementManager();
		return instance;
	}

	/// <summary>
	/// Adds steps; true when this call completes the achievement.
	/// </summary>
	public virtual bool ApplyProgress (string id, int steps) {
		return SetProgress(id, GetProgress(id) + steps);
	}

	/// <summary>
	/// Sets the progress; true when this call completes the achievement.
	/// </summary>
	public virtual bool SetProgress (string id, int value) {
		PlayerPrefs.SetInt("Achievement_" + id, value);
		if (IsCompleted(id) || value < GetGoal(id))
			return false;
		PlayerPrefs.SetInt("AchievementDone_" + id, 1);
		PlayerPrefs.Save();
		return true;
	}

	public virtual int GetProgress (string id) {
		return PlayerPrefs.GetInt("Achievement_" + id, 0);
	}

	public virtual bool IsCompleted (string id) {
		return PlayerPrefs.GetInt("AchievementDone_" + id, 0) == 1;
	}

	/// <summary>
	/// The grades are reached when they are reported; the others count defeats, seconds of flight
	/// or unlocked planes.
	/// </summary>
	public static int GetGoal (string id) {
		if (id.StartsWith("ach_id_grade_")) return 0;
		if (id.EndsWith("_1000defeat")) return 1000;
		if (id.EndsWith("_simulator80defeat")) return 80;
		if (id.EndsWith("_2hours")) return 2 * 60 * 60;
		if (id.EndsWith("_unlockallplanes")) return Settings.HP.Length - 1;
		if (id.EndsWith("_unlockplane")) return 1;
		return int.MaxValue;
	}
}
