/*
 * Swings the object's pitch back and forth by up to 11 degrees, following a sine of time.
 */
using UnityEngine;

public class LampaRuchoma : MonoBehaviour {

	public virtual void Start () {
	
	}
	public virtual void Update () {

		float pitch = 11 * Mathf.Sin( Time.time );
		transform.eulerAngles = new Vector3( pitch , transform.eulerAngles.y, transform.eulerAngles.z);
	}
}
