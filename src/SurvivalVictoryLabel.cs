/*
 * Plays the victory sound when at least one plane was killed. Otherwise it destroys its object.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class SurvivalVictoryLabel : MonoBehaviour
{
	public virtual void Start()
	{
		if(PlanesManager.instance.planesKilled > 0) GlobalAudio.instance.Play(SOUND_ID.MISSION_COMPLETE); else
		Destroy(gameObject);
	}
	
}
