/*
 * Uses the stopped "pilot" clip as a pose, with time following the stick: -1/3 gives 0, 0 gives
 * 0.5 and 1/3 or more gives 1.
 */
using UnityEngine;

[System.Serializable]
public class AnimatePilot  :  MonoBehaviour {
	
	float currTime;
	float dumpSpeed;
	
	public AnimatePilot () {
		currTime = 0.5f;
		dumpSpeed = 1.0f;
	}
	
	public virtual void Start () {
		animation["pilot"].enabled = true;
		animation.Play("pilot");
		animation["pilot"].time = 0.5f;
		animation["pilot"].speed = 0;
	}
	
	public virtual void SetStick (float a) {
		
		float timeScale = 0.5f + a*1.5f;
		timeScale = Mathf.Clamp(timeScale,0,1);

		currTime = Mathf.Lerp(currTime, timeScale, Time.deltaTime*dumpSpeed);
		animation["pilot"].time = currTime;
	}
}
