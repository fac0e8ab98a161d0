/*
 * A floating virtual joystick that works only when the saved joystick setting is 1. A touch
 * beginning on the left half claims the stick and places its base there. While that finger stays
 * down, axis is the finger's world offset from the base divided by maxDistance, and the pointer
 * follows the finger clamped to maxDistanceVisual. Lifting the finger zeros the axis, hides both
 * graphics and releases the claim.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class MyJoystick : MonoBehaviour
{
	public float maxDistance = 4;
	public float maxDistanceVisual = 0.6f;
	
	public Vector2 axis = Vector2.zero;
	
	public Camera guiCamera;
	public Transform pointerGO;
	public Transform baseGO;
	
	private Vector3 startPos = Vector3.zero;
	private Vector3 endPos = Vector3.zero;
	
	private int fingerId = -1;
	
	/// <summary>
	/// Depth in front of the GUI camera at which screen points are converted to world points.
	/// </summary>
	private int positionZ = 2;
	
	public virtual void Start()
	{
		// Also sets the global flag that AttackIcon and ReloadIcon read to split the screen.
		Settings.joystick = PlayerPrefs.GetInt("joystick", 0) == 1;
		if(!Settings.joystick)
		{
			enabled = false;
			baseGO.gameObject.SetActive(false);
			pointerGO.gameObject.SetActive(false);
		}
	}
	
	public virtual void Update()
	{
		if(!IsTouched()){
			foreach(var touch2 in Input.touches)
			{
				if(touch2.phase == TouchPhase.Began)
				if(touch2.position.x < Screen.width/2)
				{
					fingerId = touch2.fingerId;
					startPos = GetWorldPositionPointer(touch2.position);
					
					if(baseGO)
					{
						 baseGO.position = startPos;
						baseGO.gameObject.SetActive(true);
					}
					break;
				}
			}
		}
		
		var valid = false;
		
		if(IsTouched()){
			foreach(var touch2 in Input.touches)
			{
				if(touch2.fingerId == fingerId)
				{
					endPos = GetWorldPositionPointer(touch2.position);
					valid = true;
					break;
				}
			}
		}
		
		if(valid)
		{
			var normal = (endPos - startPos);
			// Example: a 2-unit offset with maxDistance 4 gives 0.5. The axis itself is not
			// clamped; GetNormalizedAxis clamps each component to -1..1.
			axis = normal / maxDistance;
			if(pointerGO)
			{
				var dist = Vector3.Magnitude(normal);
				// Example: with maxDistanceVisual 0.6, an offset of 1.5 draws the pointer 0.6
				// units from the base along the same direction.
				if(dist <= maxDistanceVisual) pointerGO.position = endPos; else
				pointerGO.position = startPos + normal.normalized * maxDistanceVisual;
				pointerGO.gameObject.SetActive(true);
			}
		}else{
			axis = Vector2.zero;
			if(pointerGO) pointerGO.gameObject.SetActive(false);
			if(baseGO) baseGO.gameObject.SetActive(false);
			fingerId = -1;
		}
	}
	
	public virtual bool IsTouched()
	{
		return fingerId >= 0;
	}
	
	public virtual Vector3 GetWorldPositionPointer(Vector2 screenPos)
	{
		
		return guiCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, positionZ));
	}
	
	public virtual Vector2 GetNormalizedAxis()
	{
		return new Vector2(Mathf.Clamp(axis.x,-1,1), Mathf.Clamp(axis.y,-1,1));
	}
	
	
	
}
