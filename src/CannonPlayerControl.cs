/*
 * Turns a turret toward where head faces. The body's yaw changes with the head's dot product
 * against body.right, and the barrel's pitch with its dot product against barrel.up; both turn at
 * speed degrees per second per unit. Yaw is held between 85 and 275 degrees, and pitch is limited
 * on each side, one side by a bound that depends on yaw.
 */
using UnityEngine;

[System.Serializable]
public class CannonPlayerControl : MonoBehaviour {

	public Transform head;
	public Transform body;
	public Transform barrel;
	
	float minH = 85.0f;
	float maxH = 275.0f;
	
	float maxV;
	float minV = -45.0f;
	
	public int speed = 90;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if (head && !Settings.pause)
		{
			float temp;
			
			Vector3 headw = head.forward;
			
			float resH = Vector3.Dot(body.right, headw);
			
			body.localEulerAngles = new Vector3(body.localEulerAngles.x, Mathf.Clamp(body.localEulerAngles.y + resH * speed * Time.deltaTime, minH, maxH), body.localEulerAngles.z);
			
			resH = Vector3.Dot(barrel.up, headw);
			
			barrel.localEulerAngles = new Vector3(barrel.localEulerAngles.x - resH * speed * Time.deltaTime, barrel.localEulerAngles.y, barrel.localEulerAngles.z);
			
			temp = Mathf.Abs(body.localEulerAngles.y - 180);
			// The bound widens as yaw moves away from 180: at 180 it is 7 degrees, and at 85 or
			// 275 it is 7 + 95/7, about 20.6.
			maxV = 7 + temp / 7;

			// Euler x wraps around, so values under 180 lie on one side of level and values over
			// 180 on the other; for example, 315 means -45.
			if (barrel.localEulerAngles.x > maxV && barrel.localEulerAngles.x < 180)
				barrel.localEulerAngles = new Vector3(maxV, barrel.localEulerAngles.y, barrel.localEulerAngles.z);
			
			if (barrel.localEulerAngles.x > 180 && barrel.localEulerAngles.x < 360 + minV)
				barrel.localEulerAngles = new Vector3(360 + minV, barrel.localEulerAngles.y, barrel.localEulerAngles.z);
		}
	}
}
