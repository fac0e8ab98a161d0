/*
 * Sets this TextMesh to the mission time string once, at Start.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class MissionCompleteTimeLabel : MonoBehaviour
{
	public virtual void Start()
	{
		((TextMesh)GetComponent(typeof(TextMesh))).text = PlanesManager.instance.GetTimeAsString();
	}
}
