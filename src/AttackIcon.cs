/*
 * Moves the attack marker to where a qualifying touch begins and shows it while that touch lasts.
 * Off mobile, it also shows while the left mouse button is held. Nothing shows while paused.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class AttackIcon : MonoBehaviour
{
	public Cannon cannon;
	public Camera guiCamera;

	
	public virtual void Update()
	{
		var valid = false;
		if(!Settings.pause)
		{
			foreach(var t in Input.touches)
			{
				if(!ValidateTouch(t)) continue;
				// Touches inside the throttle zone are left to the throttle.
				if(ReloadIcon.ThrottleTouched(t.position)) continue;
				valid = true;
				if(t.phase == TouchPhase.Began)
					transform.position = guiCamera.ScreenToWorldPoint(t.position) + transform.forward;
				break;
			}
			if(!valid)
			{
				if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
				{
					
					valid |= Input.GetMouseButton(0);
				}
			}
		}
		renderer.enabled = valid;
	}
	
	public static bool ValidateTouch(Touch touch)
	{
		// Without joystick mode, any touch on the right half qualifies. With joystick mode, only
		// the lower-right quarter qualifies, because the upper-right quarter goes to ReloadIcon.
		return ChangeModeButton.ValidateTouch(touch) && (!Settings.joystick ? touch.position.x > Screen.width/2 : touch.position.x > Screen.width/2 && touch.position.y < Screen.height/2);
	}
}
