/*
 * Draws a full-screen colored overlay that fades from 60 percent opacity to clear over a given
 * duration. Each colored method calls Flash to restart the timer, then sets its color. Calling
 * Flash alone keeps the last color. TurnOffFlash ends the flash at once.
 */
using UnityEngine;

public class ScreenFlash : MonoBehaviour {
	
	private Texture2D theTexture;
	private float StartTime;
	private float duration;
	private Color color;
	private bool isActive;
	
	public ScreenFlash(){
		StartTime = -2;
	}
	
	public virtual void Start () {
		theTexture = new Texture2D (1, 1); 
	}
	
	public virtual void FlashWhite( float dur ){
		Flash( dur );
		color = Color.white;
	}
	
	public virtual void FlashRed( float dur ){
		Flash( dur );
		color = Color.red;
	}
	
	public virtual void FlashGreen( float dur ){
		Flash( dur );
		color = Color.green;
	}
	
	public virtual void FlashYellow( float dur ){
		Flash( dur );
		color = Color.yellow;
	}
	
	public virtual void Flash( float dur ){
		
		StartTime = Time.time;
		duration = dur;
		isActive = true;
	}
	
	public virtual void TurnOffFlash(){
		isActive = false;
	}
	
	public virtual void OnGUI () {
		if( isActive ){
			// The frame that ends the flash still draws once, at alpha 0, because Lerp clamps
			// fractions above 1.
			if( Time.time - StartTime > duration ){
				isActive = false;
			}
			
			color.a = Mathf.Lerp( 0.6f, 0, (Time.time-StartTime) / duration );
			theTexture.SetPixel ( 0, 0, color );
			theTexture.Apply ();
			
			GUI.DrawTexture ( 
		                 new Rect ( 0f, 0f, Screen.width, Screen.height ),
		                 theTexture as Texture
		                 );
		}	
	}
}
