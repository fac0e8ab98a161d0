/*
 * Shows the reload marker where a qualifying touch lands, or off mobile while the right mouse
 * button is held. Awake publishes the GUI camera statically so the static ThrottleTouched, which
 * AttackIcon also calls, can map screen positions. Touches claimed by the mode button or inside
 * the throttle zone are ignored.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ReloadIcon : MonoBehaviour
{
	public Cannon cannon;
	public Camera guiCamera;
	public float minPosition = 0.1f;
	[NonSerialized]
	
	public static Camera guiCameraStatic;
	
	public virtual void Awake()
	{
		guiCameraStatic = guiCamera;
	}

	public virtual void Update()
	{
		var valid = false;
		if(!Settings.pause)
		{
			foreach(var t in Input.touches)
			{
				if(!ValidateTouch(t)) continue;
				if(ThrottleTouched(t.position)) continue;
				valid = true;
				if(t.phase == TouchPhase.Began)
					transform.position = guiCamera.ScreenToWorldPoint(t.position) + transform.forward;
				break;
			}
			renderer.enabled = valid;
		}
		
		
		// Off mobile, this block runs even while paused and sets the renderer last. A right-click
		// inside the throttle zone keeps the icon hidden.
		if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			var r = renderer;
			var temp = valid;
			if(!valid)
			{
				temp |= Input.GetMouseButton(1);
				if(temp)
				{
					temp = !ThrottleTouched(Input.mousePosition);
				}
			}
			r.enabled = temp;
		}
	}
	
	public static bool ThrottleTouched(Vector2 pos)
	{
		var point = guiCameraStatic.ScreenToViewportPoint(pos);
        // Scales viewport x by orthographicSize times aspect. For example, size 5 and aspect 1.6
        // map the screen to 0..8, so 0.5 is the leftmost 6.25% and 4.8 is the rightmost 40%.
        var x = point.x * guiCameraStatic.orthographicSize*guiCameraStatic.aspect;

		if(!Settings.joystick)
			return x < 0.5f;
        
		return x > 4.8f;
	}
	
	public static bool ValidateTouch(Touch touch)
	{
		// Without joystick mode, any touch on the left half qualifies. With joystick mode, only
		// the upper-right quarter qualifies.
		return ChangeModeButton.ValidateTouch(touch) && (!Settings.joystick ? touch.position.x < Screen.width/2 : touch.position.x > Screen.width/2 && touch.position.y > Screen.height/2);
	}
}
