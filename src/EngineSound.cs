/*
 * Sets the engine sound's pitch from the airplane's speed each frame. A speed percent of 0 gives a
 * pitch of 0.7, and a value of 1 gives 1.4.
 */
using UnityEngine;

public class EngineSound : MonoBehaviour {

	public AudioSource audioS;
	public Airplane airplane;

	public virtual void Start () {
		audioS = GetComponent(typeof(AudioSource)) as AudioSource;
		airplane = GetComponent( typeof(Airplane)) as Airplane;
	}

	public virtual void Update () {
		audioS.pitch = 0.7f + airplane.GetSpeedPercent() * 0.7f;
	}
}
