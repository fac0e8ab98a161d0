/*
 * Runs the splash as the Start coroutine. The texture starts transparent, then after half a second
 * fades in over fadeTime. After a quarter-second pause it fades out, and after another pause it
 * loads nextscene. FadeGUITexture advances the alpha once per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class splashscreen : MonoBehaviour
{
	public GUITexture guiObject;
	public float fadeTime = 1.0f;
	public string nextscene = "demoscene";
	
	public virtual IEnumerator Start()
	{
		int a;
		int c;
		c = a = 0;
		Color color = guiObject.color;
		float a_ = color.a = c;
		guiObject.color = color;
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine_Auto(FadeGUITexture(guiObject,fadeTime, Fade.In));
		yield return new WaitForSeconds(0.25f);
		yield return StartCoroutine_Auto(FadeGUITexture(guiObject,fadeTime, Fade.Out));
		yield return new WaitForSeconds(0.25f);
		Application.LoadLevel(nextscene);
	}
	
	public virtual IEnumerator FadeGUITexture(GUITexture guiObject, float timer, Fade fadeType)
	{
		float start = ((fadeType == Fade.In) ? 0 : 1.0f);
		float end = ((fadeType == Fade.In) ? 1.0f : 0);
		float i = 0;
		// Example: fadeTime 1 at 60 fps adds about 0.0167 to i each frame, so a fade takes about
		// 60 frames.
		float step = 1.0f / timer;
		while (i < 1.0f) {
			i += step * Time.deltaTime;
			float a;
			Color color;
			color = guiObject.color;
			// Alpha is halved, so a full fade-in reaches 0.5, not 1. Mathf.Lerp clamps i once it
			// passes 1.
			float a_ = color.a = a = Mathf.Lerp(start, end, i) * 0.5f;
			guiObject.color = color;
			yield return null;
		}
	}
}
