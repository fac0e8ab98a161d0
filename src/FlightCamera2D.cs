/*
 * In 2D mode, tilts this camera each late update to follow the plane's attitude. In 3D mode the
 * component removes itself.
 */
using UnityEngine;

public class FlightCamera2D : MonoBehaviour {
	
	public Transform plane;
	
	public virtual void Start () {
		if( Settings.mode3D ){
			Destroy(this);
		}
	}
	

	public virtual void LateUpdate () {
		// The dot product with world up runs from -1 to 1, so roll, yaw and pitch are each held to
		// 15 degrees either way.
		float value = Vector3.Dot( Vector3.up, plane.right );
		float euler_z = -15*value;
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, euler_z );

		float euler_y = -15*value;
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, euler_y, transform.localEulerAngles.z );

		value = Vector3.Dot( Vector3.up, plane.forward );
		float euler_x = -15*value;
		
		transform.localEulerAngles = new Vector3(euler_x, transform.localEulerAngles.y, transform.localEulerAngles.z );
	}


	/// <summary>
	/// Resets all local angles so a disabled camera is left level.
	/// </summary>
	public virtual void OnDisable () {
		transform.localEulerAngles = Vector3.zero;
	}
}
