/*
 * Hides this object's renderer when the mouse is pressed on it.
 */
using UnityEngine;

public class DisableRendererOnClick : MonoBehaviour {

	public virtual void OnMouseDown () {
		renderer.enabled = false;
	}
}
