/*
 * A slider for joystick sensitivity in 0..1, stored under "joystickSensitivity" with a default of
 * 0.5. The value is simply the pointer's local x plus 0.5, with no min/max scaling. Start places
 * the saved value on the bar. Clicks and drags that hit this object on the UI layer move the
 * pointer and save the value.
 */
using UnityEngine;

public class JoystickSensitivityBar : MonoBehaviour 
{
	public Camera guiCamera;
	public GameObject pointer;

	void Start()
	{
		Settings.joystickSensitivity = PlayerPrefs.GetFloat("joystickSensitivity",0.5f) ;
		
		float x = Mathf.Clamp((Settings.joystickSensitivity)- 0.5f,-0.5f,0.5f);
		Vector3 localPos = pointer.transform.localPosition;
		localPos.x = x;
		pointer.transform.localPosition = localPos;
	}
	
	void OnMouseDown()
	{
		SetValue();
	}
	
	void OnMouseDrag()
	{
		SetValue();
	}
	
	public virtual void SetValue()
	{
		Vector2 mpm = Vector2.zero;
		// A touch takes priority over the mouse, and only the first touch is read.
		if(Input.touchCount == 0)
			mpm = Input.mousePosition;
			else mpm = Input.touches[0].position;
		Ray mray = guiCamera.ScreenPointToRay(mpm);
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(mray,out hit, Mathf.Infinity, LayerMask.GetMask("UI") ))
		{
			if(hit.collider.gameObject == this.gameObject)
			{
				Vector3 hitPoint = hit.point;	
				
				pointer.transform.position = hitPoint;
			
				Vector3 localPos = pointer.transform.localPosition;
				localPos.y = 0;
				localPos.z = 0;
				pointer.transform.localPosition = localPos;
				
				float x = Mathf.Clamp(pointer.transform.localPosition.x,-0.5f,0.5f);
				localPos = pointer.transform.localPosition;
				localPos.x = x;
				pointer.transform.localPosition = localPos;
				
				// Local x of -0.5..0.5 maps straight to 0..1; for example, x = -0.2 saves 0.3.
				Settings.joystickSensitivity= pointer.transform.localPosition.x + 0.5f;
			    PlayerPrefs.SetFloat("joystickSensitivity",	Settings.joystickSensitivity) ;
				PlayerPrefs.Save();
			}
		}
	}
}
