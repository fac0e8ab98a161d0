/*
 * Each frame, moves this object by the joystick position, scaled by speed and frame time.
 */
using UnityEngine;

[System.Serializable]
public class TransformObjectWithJoy : MonoBehaviour {

	public Joystick joystick;
	public float speed = 5.0f;

	public void Update () {
			transform.Translate(joystick.position*Time.deltaTime*speed);
	}
}
