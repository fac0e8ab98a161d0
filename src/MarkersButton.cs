/*
 * An on/off toggle for markers that starts from Settings.GetMarkers, flips on each click, and
 * shows the pointer only while it is on.
 */
using UnityEngine;

public class MarkersButton : MonoBehaviour 
{
	private bool isOn = true;
	public GameObject pointer;
	
	void Start()
	{
		isOn = Settings.GetMarkers();
		pointer.SetActive(isOn);
	}
	
	void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		isOn = !isOn;
		Settings.SetMarkers(isOn);
		pointer.SetActive(isOn);
		
			
	}
}
