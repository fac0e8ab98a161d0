/*
 * Resumes play from the pause menu. Execute plays the menu sound, hides the menu, sets the time
 * scale back to 1, clears the pause flag, turns sounds on and shows the hidable GUI again.
 */
using UnityEngine;

[System.Serializable]
public class ContinueButton : MonoBehaviour {

	public GameObject MenuToHide;
	
	public BoxCollider collid;

	public virtual void Awake () 
	{
		collid = (BoxCollider)GetComponent(typeof(BoxCollider));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		foreach (Touch _t in Input.touches)
		{
			Camera cam = PlanesManager.GetGUICam();
			// Each touch is placed 3 units in front of the GUI camera and tested against the
			// collider's bounds; the first touch that hits resumes play once.
			Vector3 v = cam.ScreenToWorldPoint(new Vector3(_t.position.x, _t.position.y, 3.0f));
			if (collid.bounds.Contains(v))
			{
				Execute ();
				break;
			}
		}
	}
	
	public virtual void OnMouseDown () {
		// A mouse click works only in the Windows editor; on other platforms touches are handled
		// in Update.
		if (Application.platform == RuntimePlatform.WindowsEditor)
			Execute();
	}
	
	public virtual void Execute () {
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		
		MenuToHide.SetActive(false);
		
		Time.timeScale = 1;
		Settings.pause = false;

		PlanesManager.TurnAllSounds(true);
		
		PlanesManager.instance.GetGUIHidable().SetActive(true);
	}
}
