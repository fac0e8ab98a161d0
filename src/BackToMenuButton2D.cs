/*
 * On click, plays the menu sound, restores normal time scale and fades out. It then loads the
 * hangar, or the credits hangar once the saved mission index equals the last mission.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class BackToMenuButton2D : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		Time.timeScale = 1;
		((FadeInOut)UnityEngine.Object.FindObjectOfType(typeof(FadeInOut))).FadeOut(1.1f);
		Settings.showLite = true;
		StartCoroutine_Auto(SceneLoader.Load(PlayerPrefs.GetInt("MissionIndex",Settings.DemoMission) != Settings.LastMissionIndex ? "hangar" : "credits_hangar",1));
	}
}
