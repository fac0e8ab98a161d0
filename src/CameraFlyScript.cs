/*
 * Moves the object forward along its own axis at Speed units per second.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class CameraFlyScript : MonoBehaviour
{
	public int Speed = 2;
	
	public virtual void Update()
	{
		transform.Translate(Vector3.forward * Time.deltaTime * Speed);
	}
}
