/*
 * On its first Update it darkens the screen, enables the darkness collider and clears ratePopup so
 * this runs once. After showContentDelay seconds it shows the rate text and both buttons. Setting
 * ratePopup again repeats the sequence.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RateAppPopup:MonoBehaviour
{
	public Animator darkness;
	public bool ratePopup;
	public GameObject ratetext;
	public GameObject buttonClose;
	public GameObject buttonComment;
	public float showContentDelay;
	public bool popupClosed;
	
	public RateAppPopup() 
	{
		ratePopup = true;
		showContentDelay = 1;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if (ratePopup){
			darkness.SetTrigger("DarknessON");
			darkness.collider.enabled = true;
			ratePopup = false;
			StartCoroutine(ShowContent());
		}
	}
	
	public virtual IEnumerator ShowContent()
	{
		yield return new WaitForSeconds(showContentDelay);
		ratetext.SetActive(true);
		buttonClose.SetActive(true);
		buttonComment.SetActive(true);
	}
}
