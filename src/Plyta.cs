/*
 * Spins its object about local Y while play is set; MusicOnOff toggles the spin.
 */
using UnityEngine;

[System.Serializable]
public class Plyta:MonoBehaviour
{
	public bool play;
	
	public Plyta() 
	{
		play = true;
	}
	
	public virtual void Update ()
	{
		if (play){
			// Degrees per second depend on tilt: facing straight up gives 150 × 2.6 = 390, level
			// 240, straight down 90.
			float power = 150 * (1.6f + Vector3.Dot(transform.forward, Vector3.up));
			float newRot = transform.localEulerAngles.y + power*Time.deltaTime;
			Vector3 temp = transform.localEulerAngles;
			temp.y = newRot;
			transform.localEulerAngles = temp;
		}
	}
	
	public virtual void MusicOnOff()
	{
		play = !play;
	}
}
