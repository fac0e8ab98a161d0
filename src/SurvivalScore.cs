/*
 * Copies the kill count into the SubmitScore component's score at Start.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class SurvivalScore : MonoBehaviour
{
	public virtual void Start()
	{
		((SubmitScore)GetComponent(typeof(SubmitScore))).score = PlanesManager.instance.planesKilled;
	}
}
