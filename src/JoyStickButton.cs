/*
 * The joystick counterpart of GyroButton on the same "joystick" key. Start shows the pointers and
 * panels for the saved choice. A click selects joystick control, shows its pointer and settings,
 * hides the accelerometer panel and saves 1.
 */
using UnityEngine;

public class JoyStickButton : MonoBehaviour 
{
	public GameObject gyroPointer;
	public GameObject joyPointer;
	public GameObject joySettings;
	public GameObject accSettings;
	void Start()
	{
	   Settings.joystick = PlayerPrefs.GetInt("joystick",0) == 1;
	   gyroPointer.SetActive(!Settings.joystick);
	   joyPointer.SetActive(Settings.joystick);
	   joySettings.SetActive(Settings.joystick);
	   accSettings.SetActive(!Settings.joystick);
	}
	
	void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		 gyroPointer.SetActive(false);
	    joyPointer.SetActive(true);
        joySettings.SetActive(true);
		accSettings.SetActive(false);
		PlayerPrefs.SetInt("joystick",1); 
		PlayerPrefs.Save();
		Settings.joystick = true;		
	}
}
