/*
 * Toggles sound on click: each click plays a button sound, flips the state, saves it through
 * Settings and shows the pointer only while sound is on.
 */
using UnityEngine;

[System.Serializable]
public class SoundButton : MonoBehaviour {
    private bool isOn = true;
    public GameObject pointer;

	public virtual void Start()
	{
		isOn = Settings.GetSound ();
        pointer.SetActive(isOn);
	}

    public virtual void OnMouseDown()
    {
        GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
        isOn = !isOn;
        Settings.SetSound(isOn);
        pointer.SetActive(isOn);
    }
}
