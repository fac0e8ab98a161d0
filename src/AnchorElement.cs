/*
 * Sets x once at Start from the camera's orthographic half-width: size 5 and aspect 1.6 give 8, so
 * Left with margin 1 gives x -7.
 */
using UnityEngine;

[System.Serializable]
public class AnchorElement : MonoBehaviour {
	public enum AnchorDirection {
		Left,
		Right,
	}
	
	public AnchorElement.AnchorDirection direction;
	public float margin;
	public Camera _camera;
	
	
	public virtual void  Start () {
		if(_camera == null)
			_camera = Camera.main;
			
		float width = _camera.orthographicSize * _camera.aspect;
		
		Vector3 temp = transform.localPosition;
		
		switch(direction)
		{
			case AnchorDirection.Left:
				temp.x = -width + margin;
				break;
			case AnchorDirection.Right:
				temp.x = width - margin;
				break;
		}
		
		transform.localPosition = temp;
	}
}
