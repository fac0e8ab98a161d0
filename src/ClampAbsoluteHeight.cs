/*
 * Sets this object's local height from relativeTransform's height, reversed: a relative height of
 * 20 gives maxHeight (10) and 500 gives minHeight (-50). Lerp keeps heights outside that range at
 * the ends.
 */
using UnityEngine;

[System.Serializable]
public class ClampAbsoluteHeight : MonoBehaviour {

	public float minHeight = -50f;
	public float maxHeight = 10f;
	
	public Transform relativeTransform;
	
	public float minRelativeHeight = 20f;
	public float maxRelativeHeight = 500f;
	
	public virtual void Update () 
	{
		float height = Mathf.Lerp(minHeight, maxHeight, 1 - (relativeTransform.localPosition.y - minRelativeHeight) / (maxRelativeHeight - minRelativeHeight));
		
		transform.localPosition = new Vector3(transform.localPosition.x, height, transform.localPosition.z);
	}
}
