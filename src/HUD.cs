/*
 * Attaches this text to the main camera, then rewrites it once a second with the current controls,
 * clouds and volume settings.
 */
using UnityEngine;
using System.Collections;

public class HUD : MonoBehaviour {

	TextMesh text;

	public virtual void Start () {
		transform.parent = Camera.main.transform;
		transform.localPosition = new Vector3(0, 1.8f, 4);

		text = (TextMesh)GetComponent(typeof(TextMesh));

		// This text shows until the coroutine's first one-second update replaces it.
		text.text = "hud_on";
		StartCoroutine(Idle());
	}

	public virtual IEnumerator Idle () {
		while(true){
			yield return new WaitForSeconds(1);
			
			text.text = "Controls: " + Settings.controls;
			text.text += "\nClouds: " + Settings.clouds;
			
			text.text += "\nVolume: " + Settings.volume;
		}
	}
}
