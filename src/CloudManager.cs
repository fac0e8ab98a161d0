/*
 * Removes itself on start, so its fields have no effect.
 */
using UnityEngine;

[System.Serializable]
public class CloudManager : MonoBehaviour {

	public GameObject cloud;

	private Transform pPlane;

	private float time = 5.0f;

	public virtual void Start () 
	{
		Destroy(this);
	}
}
