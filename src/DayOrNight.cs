/*
 * Copies the night field into the static isNight during Awake.
 */
using UnityEngine;

[System.Serializable]
public class DayOrNight : MonoBehaviour {
	
	static public bool isNight;
	
	public bool night;
	// Use this for initialization
	public virtual void Awake () {
		isNight = night;
	}
}
