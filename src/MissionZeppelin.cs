using UnityEngine;

/// <summary>
/// The zeppelin mission: the stars follow how many of the zeppelin's parts still stand.
/// </summary>
[System.Serializable]
public class MissionZeppelin : MonoBehaviour {

	[System.NonSerialized]
	public static MissionZeppelin instance;

	public virtual void Awake () {
		instance = this;
	}

	public virtual int GetPartsLeft () {
		return Zeppelin.instance ? Zeppelin.instance.GetPartsLeft() : 0;
	}
}
