/*
 * Adds an editor context menu action that saves the chosen star count, three by default, for a
 * mission and game mode.
 */
using UnityEngine;

[System.Serializable]
public class DebugStars : MonoBehaviour {

	public int mission;
	public int stars;
	public GameMode gameMode;

	public DebugStars()
	{
		stars = 3;
	}

	[ContextMenu ("SetStars")]
	public virtual void SetStars () {
		ProgressManager.SetStars(mission, stars, gameMode);
	}
}
