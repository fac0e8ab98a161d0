/*
 * On click, plays the menu sound, fades the screen out and reloads the mission template scene.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class RetryMissionButton2D : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);

		((FadeInOut)UnityEngine.Object.FindObjectOfType(typeof(FadeInOut))).FadeOut(1.1f);
		StartCoroutine_Auto(SceneLoader.Load("missionTemplate",1));
	}
}
