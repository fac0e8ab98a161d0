/*
 * On click, raises the description's DarknessOFF flag and fires the darkness fade-off trigger.
 */
using UnityEngine;

[System.Serializable]
public class ButtonDescBack : MonoBehaviour {

	public MissionDescription missionDesc;
	public Animator darkness;

	public virtual void OnMouseDown()
	{
		missionDesc.DarknessOFF = true;
		darkness.SetTrigger("DarknessOFF");
	}
}
