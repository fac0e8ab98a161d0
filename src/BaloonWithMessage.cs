/*
 * Shows a balloon's message once through PlanesManager after the balloon's HP drops below 1. The
 * displayed flag stops repeats.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BaloonWithMessage : Baloon
{
    private bool displayed;

	public string message;
	public BaloonWithMessage()
	{
		message = "Message";
	}

	public override void Update () {
		base.Update();

		if(!displayed && HP < 1)
		{
			PlanesManager.instance.DisplayMessage(message);
			displayed = true;
		}
	}

	public override void HitByPlayer(Missile missile)
	{
		base.HitByPlayer(missile);
	}

	public override void Hit(Missile missile)
	{
		base.Hit(missile);
	}
}
