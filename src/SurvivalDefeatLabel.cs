/*
 * Plays the failure sound only when no planes were killed. Otherwise it destroys its object.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class SurvivalDefeatLabel : MonoBehaviour
{
		
	public virtual void Start()
	{
		if(PlanesManager.instance.planesKilled == 0) GlobalAudio.instance.Play(SOUND_ID.MISSION_FAILED); else
		Destroy(this.gameObject);
	}
}
