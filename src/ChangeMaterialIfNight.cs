/*
 * At start, puts the night material on the renderer when DayOrNight.isNight is set.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMaterialIfNight : MonoBehaviour {


	public Material mat;

	// Use this for initialization
	public virtual void Start () {

		if (DayOrNight.isNight)
			renderer.material = mat;
	}
}
