/*
 * Hides itself when the saved mission index is 20. On click, plays the menu sound, fades out and
 * loads the mission template scene.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class NextMissionButton2D : MonoBehaviour
{
	public virtual void Start()
	{
		if(PlayerPrefs.GetInt("MissionIndex",0) == 20) gameObject.SetActive(false);
	}
	
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		((FadeInOut)UnityEngine.Object.FindObjectOfType(typeof(FadeInOut))).FadeOut(1.1f);
		StartCoroutine_Auto(SceneLoader.Load("missionTemplate",1));
	}
}
