/*
 * Each frame, blends color1 toward color2 by the cannon's ammo fraction. SetColor applies the
 * result, and subclasses override it to paint something other than the material.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ColorByAmmo : MonoBehaviour
{
	public Cannon plane;
	protected Color color = Color.green;
	public Color color1;
	public Color color2;
	
	public virtual void Update()
	{
		if(plane)
		{
			var percent = plane.GetAmmoPercent();
			color = Color.Lerp(color1,color2, percent);
			SetColor();
		}
	}
	
	public virtual void SetColor()
	{
		renderer.material.color = color;
	}
}
