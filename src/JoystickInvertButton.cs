/*
 * A toggle for inverted joystick input. Start loads "joystickInv" into Settings, and each click
 * flips the flag, shows it on the pointer and saves it as 0 or 1.
 */
using UnityEngine;

public class JoystickInvertButton : MonoBehaviour 
{
	public GameObject joyPointer;
	
	void Start()
	{
	   Settings.joystickInverted = PlayerPrefs.GetInt("joystickInv",0)==1;
	   joyPointer.SetActive(Settings.joystickInverted);
	}
	
	void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		Settings.joystickInverted = !Settings.joystickInverted;
	    joyPointer.SetActive(Settings.joystickInverted);

		PlayerPrefs.SetInt("joystickInv",!Settings.joystickInverted?0:1); 
		PlayerPrefs.Save();
	}
}
