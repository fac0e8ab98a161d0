/*
 * On awake, copies the chosen game mode into the global Settings.
 */
using UnityEngine;

public class ForceGameMode : MonoBehaviour {

	public GameMode mode;
	
	public virtual void Awake () {
		Settings.gameMode = mode;	
	}
}
