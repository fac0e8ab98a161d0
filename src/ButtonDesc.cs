/*
 * On click, sets the description's DarknessON flag and hides the gu and Stars objects.
 */
using UnityEngine;

[System.Serializable]
public class ButtonDesc : MonoBehaviour {

	public GameObject gu;
	public GameObject Stars;
	public MissionDescription missionDesc;

	public virtual void OnMouseDown()
	{
		missionDesc.DarknessON = true;
		gu.SetActive(false);
		Stars.SetActive(false);
	}
}
