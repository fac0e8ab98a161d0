/*
 * Switches control to tilt. Start reads the shared "joystick" flag, where 1 means joystick, and
 * shows the matching pointer and settings panel. A click shows the accelerometer panel, hides the
 * joystick ones, saves 0 and clears Settings.joystick.
 */
using UnityEngine;

public class GyroButton : MonoBehaviour 
{
	public GameObject gyroPointer;
	public GameObject joyPointer;
	public GameObject joySettings;
	public GameObject accSettings;
	void Start()
	{
	   Settings.joystick = PlayerPrefs.GetInt("joystick",0) == 1;
       Debug.Log("Joystick: "+Settings.joystick);
	   gyroPointer.SetActive(!Settings.joystick);
	   joyPointer.SetActive(Settings.joystick);
	   joySettings.SetActive(Settings.joystick);
	   accSettings.SetActive(!Settings.joystick);
    }
	
	void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		gyroPointer.SetActive(true);
	    joyPointer.SetActive(false);
        joySettings.SetActive(false);
		accSettings.SetActive(true);
		PlayerPrefs.SetInt("joystick",0); 
		PlayerPrefs.Save();
		Settings.joystick = false;

	}
}
