/*
 * Detaches the object from its parent 0.2 seconds after start; setting the parent this way keeps
 * its world position.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DetachFromParent : MonoBehaviour {
	

	public virtual void Start () 
	{
		StartCoroutine(Detach ());
	}
	
	public virtual IEnumerator Detach () 
	{
		yield return new WaitForSeconds(0.2f);
		transform.parent = null;
	}
}
