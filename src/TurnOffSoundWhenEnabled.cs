/*
 * At start, switches off all sounds through PlanesManager.
 */
using UnityEngine;

[System.Serializable]
public class TurnOffSoundWhenEnabled : MonoBehaviour {

	public void Start () {
		PlanesManager.TurnAllSounds(false);
	}
}
