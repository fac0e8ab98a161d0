/*
 * A music toggle that starts from Settings.GetMusic. Each click flips the flag, saves it through
 * Settings, updates the pointer, and starts or stops PlayMusic.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour 
{
	private bool isOn = true;
	public GameObject pointer;
	
	void Start()
	{
		isOn = Settings.GetMusic();
		pointer.SetActive(isOn);
	}
	
	void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		isOn = !isOn;
		Settings.SetMusic(isOn);
		pointer.SetActive(isOn);
		if(isOn) PlayMusic.instance.Play();
		else PlayMusic.instance.Stop();
		
			
	}
}
