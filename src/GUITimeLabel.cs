/*
 * Each frame, writes the mission time string into this TextMesh, skipping frames when no
 * PlanesManager instance exists.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class GUITimeLabel : MonoBehaviour
{
	private TextMesh text;
	
	public virtual void Awake()
	{
		text = (TextMesh)GetComponent(typeof(TextMesh));
	}
	
	public virtual void Update()
	{
		if(PlanesManager.instance) text.text = PlanesManager.instance.GetTimeAsString();
	}
}
