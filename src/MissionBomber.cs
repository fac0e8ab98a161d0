using UnityEngine;

/// <summary>
/// The bomber mission: the stars follow the HP left on the bomber the player protects.
/// </summary>
[System.Serializable]
public class MissionBomber : MonoBehaviour {

	[System.NonSerialized]
	public static MissionBomber instance;

	public virtual void Awake () {
		instance = this;
	}

	/// <summary>
	/// The HP fraction of the first protected plane still flying; 0 once it is down.
	/// </summary>
	public virtual float GetHPPercent () {
		foreach (SquadronClass squad in PlanesManager.instance.squadron) {
			if (!squad.protect || squad.plane == null)
				continue;
			foreach (GameObject p in squad.plane)
				if (p)
					return ((Airplane)p.GetComponent(typeof(Airplane))).GetHPPercent();
		}
		return 0;
	}
}
