/*
 * On click, hides the rate text and both buttons, then fades out the darkness and disables its
 * collider so it no longer takes clicks.
 */
using UnityEngine;

[System.Serializable]
public class ButtonCloseRatePopup : MonoBehaviour {

	public Animator darkness;
	public float darknessDelay = 0.5f;
	public GameObject ratetext;
	public GameObject buttonClose;
	public GameObject buttonComment;


	public virtual void OnMouseDown ()
	{
		ratetext.SetActive(false);
		buttonComment.SetActive(false);
		darkness.SetTrigger("DarknessOFF");
		buttonClose.SetActive(false);
		darkness.collider.enabled = false;
	}
}
