using UnityEngine;

/// <summary>
/// The chosen mission's description: DarknessON darkens the map and shows the mission's objectives,
/// DarknessOFF hides them and brings back what ButtonDesc hid.
/// </summary>
[System.Serializable]
public class MissionDescription : MonoBehaviour {

	public bool DarknessON;
	public bool DarknessOFF;

	public GameObject window;
	public TextMesh text;
	public Animator darkness;
	public GameObject gu;
	public GameObject Stars;

	public virtual void Update () {
		if (DarknessON) {
			DarknessON = false;
			text.text = LevelConfig.GetObjectives();
			window.SetActive(true);
			darkness.SetTrigger("DarknessON");
		}

		if (DarknessOFF) {
			DarknessOFF = false;
			window.SetActive(false);
			gu.SetActive(true);
			Stars.SetActive(true);
		}
	}
}
