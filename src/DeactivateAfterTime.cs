/*
 * After delay seconds, hides either the renderer alone or the whole object, depending on
 * justRenderer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DeactivateAfterTime : MonoBehaviour {

	public float delay = 5;
	
	public bool justRenderer;

	public virtual void Start () 
	{
		StartCoroutine(TurnOff ());
	}
	
	public virtual IEnumerator TurnOff () 
	{
		yield return new WaitForSeconds(delay);
		
		if (justRenderer)
			renderer.enabled = false;
		else
			gameObject.SetActive(false);
	}
}
