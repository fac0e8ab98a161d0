/*
 * Rotates the object from mouse and keyboard input. Mouse X and Y add up into yaw and pitch, and A
 * and D roll it, with the roll easing back toward level when neither key is held. Start calls
 * Destroy on the component on every platform, on mobile and otherwise alike.
 */
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class MouseFakeGyro : MonoBehaviour
{
	
	public float fRotateA;
	public float fRotateB;
	public float fRotateC;
	public virtual void Start()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			Destroy(this);
		}
		Destroy(this);
	}
	
	public virtual void Update()
	{
		// Roll changes at 40 degrees per second, so its speed does not depend on frame rate.
		float fStep = 40 * Time.deltaTime;
		if (Input.GetKey(KeyCode.A))
		{
			fRotateC += fStep;
		}
		else
		{
			if (Input.GetKey(KeyCode.D))
			{
				fRotateC -= fStep;
			}
			else
			{
				// With no key held, roll moves one step per frame back toward zero until it is
				// within one degree; a roll of 0.5 is left as it is, not snapped to zero.
				if (fRotateC > 1)
				{
					fRotateC -= fStep;
				}
				else
				{
					if (fRotateC < - 1)
					{
						fRotateC += fStep;
					}
				}
			}
		}
		fRotateC = Mathf.Clamp(fRotateC, - 40, 40);
		fRotateA += Input.GetAxis("Mouse X") * 5;
		fRotateB -= Input.GetAxis("Mouse Y") * 5;
		// Pitch stays within 89 degrees of level either way.
		fRotateB = Mathf.Clamp(fRotateB, - 89, 89);
		{
			// localEulerAngles returns a copy, so each axis is changed on a local vector and
			// assigned back.
			Vector3 temp_Euler = transform.localEulerAngles;
			temp_Euler.y = fRotateA;
			transform.localEulerAngles = temp_Euler;
		}
		{
			Vector3 temp_Euler = transform.localEulerAngles;
			temp_Euler.x = fRotateB;
			transform.localEulerAngles = temp_Euler;
		}
		{
			Vector3 temp_Euler = transform.localEulerAngles;
			temp_Euler.z = fRotateC;
			transform.localEulerAngles = temp_Euler;
		}
	}
}
