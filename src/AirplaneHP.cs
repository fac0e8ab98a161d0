/*
 * Each frame, tints this object's material by the linked plane's health fraction, from color1 at 0
 * to color2 at 1.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class AirplaneHP : MonoBehaviour
{
	public Airplane plane;
	
	private Color color = Color.green;
	public Color color1;
	public Color color2 = Color.green;
	
	public virtual void Update()
	{
		if(plane)
		{
			var percent0 = plane.GetHPPercent();
			color = Color.Lerp(color1,color2, percent0);
			renderer.material.color = color;
	
		}
	}
}
