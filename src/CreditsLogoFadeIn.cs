/*
 * Fades the logo and text in over fadeTime, then starts loading the hangar scene once
 * nextSceneTime has passed.
 */
using UnityEngine;

[System.Serializable]
public class CreditsLogoFadeIn : MonoBehaviour {

	public float progress;
	
	public float fadeTime = 1.0f;
	public float nextSceneTime = 1.8f;
	
	public Renderer logo;
	
	public TextMesh text;
	
	public Color color = Color.white;

	public virtual void Update () 
	{
		progress += Time.deltaTime;
		
		// Alpha rises evenly and stops at 1; halfway through fadeTime it is 0.5.
		color.a = Mathf.Min(progress / fadeTime, 1);
		
		logo.material.color = color;
		text.color = color;
		
		if (progress > nextSceneTime)
			StartCoroutine(SceneLoader.Load("hangar", 0));
	}
}
