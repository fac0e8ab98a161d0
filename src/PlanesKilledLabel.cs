/*
 * Once at Start, shows the final kill count, stores it as the survival score and flags an
 * interstitial ad.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class PlanesKilledLabel : MonoBehaviour
{
	public virtual void Start()
	{
		((TextMesh)GetComponent(typeof(TextMesh))).text = PlanesManager.instance.planesKilled.ToString();
		ProgressManager.SetSurvivalScore(PlanesManager.instance.planesKilled);
		ShowIntersitial.showAd = true;
	}
}
