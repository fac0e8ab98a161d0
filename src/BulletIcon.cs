/*
 * Each frame, tints the material by the cannon's ammo fraction, giving color1 at 0 and color2 at
 * 1.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class BulletIcon : MonoBehaviour
{
	public Cannon plane;
	private Color color = Color.green;
	public Color color1;
	public Color color2;
	
	public virtual void Update()
	{
		var p = plane.GetAmmoPercent();
		color = Color.Lerp(color1,color2, p);
		renderer.material.color = color;
	}
}
