/*
 * Each frame, shows the linked cannon's ammo count as text, using this object's own TextMesh when
 * none is assigned.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class AmmoLabel : MonoBehaviour
{
	public Cannon cannon;
	public TextMesh textMesh;
	
	public virtual void Start()
	{
		if (textMesh == null) textMesh = (TextMesh)GetComponent(typeof(TextMesh));
		
	}
	
	public virtual void Update()
	{
		if(cannon)
			textMesh.text = cannon.ammo.ToString();
	}
	
}
