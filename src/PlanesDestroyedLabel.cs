/*
 * In survival missions, shows the live kill count each frame. In any other mission type, Start
 * destroys its object.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class PlanesDestroyedLabel : MonoBehaviour
{
	private TextMesh text;
	public virtual void Start()
	{
		if(PlanesManager.instance.specialMissionType != SpecialMissionType.Survival) Destroy(this.gameObject);
		// Destroy is deferred until the end of the frame, so this line still runs.
		text = (TextMesh)GetComponent(typeof(TextMesh));
	}
	
	public virtual void Update()
	{
		text.text = PlanesManager.instance.planesKilled.ToString();
	}
}
