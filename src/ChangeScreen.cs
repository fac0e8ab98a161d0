/*
 * On click, plays the menu sound, hides Screen1, shows Screen2 and hides or shows the arrows; any
 * of these objects that is not assigned is skipped.
 */
using UnityEngine;

[System.Serializable]
public class ChangeScreen : MonoBehaviour {

	public GameObject Screen1;
	public GameObject Screen2;
	public GameObject ArrowToHide;
	public GameObject ArrowToHide2;
	public GameObject ArrowToShow;

	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		if (Screen1)
			Screen1.SetActive(false);
		if (Screen2)
			Screen2.SetActive(true);
		if (ArrowToHide != null)
			ArrowToHide.SetActive(false);
		if (ArrowToHide2 != null && ArrowToHide2)
			ArrowToHide2.SetActive(false);
		if (ArrowToShow != null)
			ArrowToShow.SetActive(true);
	}
}
