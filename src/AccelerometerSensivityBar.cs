/*
 * A draggable slider that maps the pointer's local x, kept within -0.5..0.5, onto an accelerometer
 * sensitivity between minValue and maxValue. Start loads the saved value into
 * Settings.accSensitivity and places the pointer. Clicks and drags then move the pointer and write
 * the new value back to both Settings and PlayerPrefs.
 */
using UnityEngine;

public class AccelerometerSensivityBar : MonoBehaviour 
{
	public Camera guiCamera;
	public GameObject pointer;
	
	public float minValue = 1.5f;
	public float maxValue = 4.5f;
	
	void Start()
	{
		Settings.accSensitivity = PlayerPrefs.GetFloat("SettingsAccSens",3) ;
		
		// This is the inverse of the mapping in SetValue: with the default range 1.5 to 4.5, the
		// default 3 gives (3-1.5)/3 - 0.5 = 0, the bar's centre.
		float x = Mathf.Clamp((Settings.accSensitivity-minValue)/(maxValue-minValue) -0.5f,-0.5f,0.5f);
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
				
				// Snapping the pointer to the world hit point and then zeroing its local y and z
				// keeps it on the bar's axis. The clamp below holds it within half a unit of the
				// centre.
				pointer.transform.position = hitPoint;
			
				Vector3 localPos = pointer.transform.localPosition;
				localPos.y = 0;
				localPos.z = 0;
				pointer.transform.localPosition = localPos;
				
				float x = Mathf.Clamp(pointer.transform.localPosition.x,-0.5f,0.5f);
				localPos = pointer.transform.localPosition;
				localPos.x = x;
				pointer.transform.localPosition = localPos;
				
				// Local x of -0.5..0.5 becomes a lerp fraction of 0..1; for example, x = 0.25
				// gives 1.5 + 0.75*3 = 3.75.
				Settings.accSensitivity= Mathf.Lerp(minValue, maxValue, pointer.transform.localPosition.x + 0.5f);
			    PlayerPrefs.SetFloat("SettingsAccSens",	Settings.accSensitivity );
				PlayerPrefs.Save();
			}
		}
	}
}
