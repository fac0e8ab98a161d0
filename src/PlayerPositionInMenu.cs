/*
 * Moves the player rig between a calibration spot and a menu spot behind a fade. Start picks the
 * calibration spot only in 3D mode before any calibration is recorded, then hides both marker
 * objects. StartMenu and StartCallibration share the blocked flag, so a call made while another
 * move runs does nothing.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class PlayerPositionInMenu:MonoBehaviour
{
	public GameObject posCal;
	public GameObject posMenu;
	public Transform player;
	public float time;
	public bool blocked;
	
	public PlayerPositionInMenu() 
	{
		time = 0.3f;
	}
	
	public virtual void Start ()
	{
		if (Settings.mode3D && !PlayerPrefs.HasKey("Callibrated3D"))
			player.position = posCal.transform.position;
		else
			player.position = posMenu.transform.position;
		
		posCal.SetActive(false);
		posMenu.SetActive(false);
	}
	
	public virtual IEnumerator StartMenu()
	{
		if (blocked) yield break;
		blocked = true;
		((FadeInOut)(gameObject.GetComponent(typeof(FadeInOut)))).FadeOut(time + 0.05f);
		yield return new WaitForSeconds(time);
		player.position = posMenu.transform.position;
		((FadeInOut)(gameObject.GetComponent(typeof(FadeInOut)))).FadeIn(time);
		blocked = false;
		// Recorded so that a later Start places the rig at the menu spot instead of calibration.
		PlayerPrefs.SetInt("Callibrated3D", 1);
	}
	
	public virtual IEnumerator StartCallibration()
	{
		Debug.Log("StartCallibration==============================================");
		if (blocked) yield break;
		blocked = true;
		((FadeInOut)(gameObject.GetComponent(typeof(FadeInOut)))).FadeOut(time + 0.05f);
		yield return new WaitForSeconds(time);
		player.position = posCal.transform.position;
		((FadeInOut)(gameObject.GetComponent(typeof(FadeInOut)))).FadeIn(time);
		blocked = false;
	}
}
