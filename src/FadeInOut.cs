/*
 * Draws a full-screen black overlay in OnGUI and animates its alpha over a set duration. FadeOut
 * starts a fade from clear to black. FadeIn first calls FadeOut to reset the timer and color, then
 * flips the direction to black-to-clear.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour {
	
	private Texture2D theTexture;
	private float StartTime;
	private float duration;
	private Color color;
	
	private bool isActive;
	private bool fadeIn;
	
	public FadeInOut(){
		StartTime = -2;
	}
	
	public virtual void Start () {
		theTexture = new Texture2D (1, 1); 
	}
	
	public virtual void FadeIn( float dur ){
		FadeOut( dur );
		fadeIn = true;
	}

	public virtual void FadeOut( float dur ){
		
		StartTime = Time.time;
		duration = dur;
		color = Color.black;
		isActive = true;
		fadeIn = false;
	}
	
	public virtual void OnGUI () {
		if( isActive ){
			// A finished fade-in draws nothing more; a finished fade-out stays black.
			if( fadeIn && Time.time - StartTime > duration ){
				isActive = false;
			}else{
				
				if( fadeIn ){
					// One second into a two-second fade-in, alpha is 0.5. Lerp clamps the
					// fraction, so a finished fade-out stays fully black.
					color.a = Mathf.Lerp( 1, 0, (Time.time-StartTime) / duration );
				}else{
					color.a = Mathf.Lerp( 0, 1, (Time.time-StartTime) / duration );
				}
				theTexture.SetPixel ( 0, 0, color );
				theTexture.Apply ();
				
				GUI.DrawTexture ( 
				                 new Rect ( 0f, 0f, Screen.width, Screen.height ),
				                 theTexture as Texture
				                 );
			}
		}	
	}
}
