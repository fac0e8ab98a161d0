/*
 * Shows each credit text in turn, taking it through fade in, display and fade out, then turns on
 * the logo fade once every text is done.
 */
using UnityEngine;

[System.Serializable]
public class CreditsFadeInFadeOut : MonoBehaviour {


	public TextMeshGroup[] texts;
	
	public float fadeInTime = 1.0f;
	public float displayTime = 3.0f;
	
	public float progress;
	public int textIndex;
	
	public Color color = Color.white;
	
	public CreditsLogoFadeIn credistLogoFadeIn;
	
	public FadeState fadeState = FadeState.FadeIn;
	
	public virtual void Start () 
	{
		// progress counts down the seconds left in the current phase.
		progress = fadeInTime;
	}
	
	public virtual void Update () 
	{
		if (textIndex < texts.Length)
		{
			progress -= Time.deltaTime;

			FadeState fadeState = this.fadeState;
			if (fadeState == FadeState.FadeIn) 
			{
				// With fadeInTime 1 and 0.25 seconds left, alpha is 0.75.
				color.a = 1f - progress / fadeInTime;
					
				if (progress <= 0) 
				{
					this.fadeState = FadeState.Display;
					this.progress = this.displayTime;
				}
			} 
			else if (fadeState == FadeState.Display) 
			{
				color.a = 1.0f;
					
				if (progress <= 0) 
				{
					this.fadeState = FadeState.FadeOut;
					this.progress = this.fadeInTime;
				}
			} 
			else if (fadeState == FadeState.FadeOut) 
			{
				color.a = progress / fadeInTime;
					
				if (progress <= 0) 
				{
					this.fadeState = FadeState.FadeIn;
					this.progress = this.fadeInTime;
					
					// The finished text gets its final color before the index moves on, because
					// the write below goes to the next text.
					texts[textIndex].SetColor(color);
					textIndex ++;
				}
			}
			
			if (textIndex < texts.Length)
				texts[textIndex].SetColor(color);
		}
		else
		{
			credistLogoFadeIn.enabled = true;
		}
	}
}
