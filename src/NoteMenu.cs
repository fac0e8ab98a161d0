/*
 * A pause button that opens the Menu. On a device it fires when a touch, projected 3 units in
 * front of the GUI camera, falls inside this object's box; in the Windows editor it fires on a
 * mouse click. Execute returns early while the menu is open, so a held touch cannot fire it again.
 * Otherwise it freezes time with timeScale 0, sets Settings.pause, mutes plane sounds and hides
 * the icon GUI.
 */
using UnityEngine;

public class NoteMenu : MonoBehaviour 
{
	public GameObject Menu;//pause
	public BoxCollider collid;
	
	void Awake()
	{
		collid = GetComponent(typeof(BoxCollider)) as BoxCollider;
	}
	
	// Update is called once per frame
	void Update () 
	{
		for (int i = 0; i < Input.touches.Length; i++)
		{
			Camera cam = PlanesManager.GetGUICam();
			Vector3 pos  = cam.ScreenToWorldPoint(
				 new Vector3(Input.touches[i].position.x,Input.touches[i].position.y, 3));
			if(collid.bounds.Contains(pos))
			{
				Execute();
				break;
			}
		}
	}
	
	void OnMouseDown() 
	{
	   if(Application.platform == RuntimePlatform.WindowsEditor)
           Execute();
	}
	
	public void Execute()
	{	
		if(Menu.activeSelf == true)return;
		
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		  
		Menu.SetActive(true);
		Time.timeScale = 0;
		Settings.pause = true;
		
		PlanesManager.TurnAllSounds(false);
				
		
		PlanesManager.instance.HideIconsGUI();
	}
}
