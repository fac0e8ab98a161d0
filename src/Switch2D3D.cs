/*
 * Runs a menu scene that fades in and loads settings. It then either stores the 2D or 3D choice,
 * fades out and loads the hangar scene, or saves settings and quits on Escape. The loading flag
 * lets only the first requested transition run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Switch2D3D : MonoBehaviour
{
	private bool loading;

	// Use this for initialization
	public virtual void Awake () {
		Settings.mode3D = false;

	}
	
	public virtual void Start () {
		((FadeInOut)GetComponent(typeof(FadeInOut))).FadeIn(2);
		Settings.Load();
	}

	public virtual IEnumerator Set2D()
	{
		if(loading)
			yield break;
		loading = true;

		Settings.mode3D = false;
		((FadeInOut)GetComponent(typeof(FadeInOut))).FadeOut(1.1f);			
		yield return new WaitForSeconds(1);
		Application.LoadLevel("hangar");
	}
	
	public virtual IEnumerator Set3D()
	{
		if(loading)
			yield break;
		loading = true;

		Settings.mode3D = true;
		((FadeInOut)GetComponent(typeof(FadeInOut))).FadeOut(1.1f);			
		yield return new WaitForSeconds(1);
		Application.LoadLevel("hangar");
	}

	public virtual IEnumerator Exit()
	{
		// Runs before the loading guard, so holding Escape saves on every frame that Update starts
		// this coroutine.
		Settings.Save();

		if(loading)
			yield break;
		loading = true;

		((FadeInOut)GetComponent(typeof(FadeInOut))).FadeOut(1.1f);			
		yield return new WaitForSeconds(1);
		Application.Quit();
	}
	
	public virtual void Update () {
		// GetKey is true on every frame the key is held, so Exit is started repeatedly and relies
		// on the loading flag.
		if(Input.GetKey(KeyCode.Escape))
			StartCoroutine_Auto(Exit());
	}
}
