/*
 * Applies the same ammo tint as the base class, but to this object's TextMesh color instead of the
 * material.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ColorByAmmoText : ColorByAmmo
{
	private TextMesh txt;
	
	public virtual void Awake()
	{
		txt = (TextMesh)GetComponent(typeof(TextMesh));
	}
	
	public override void SetColor()
	{
		txt.color = color;
	}
	
	
}
