/*
 * Picks a single camera or a left/right camera pair from Settings.mode3D. In single-camera mode it
 * turns the object with mouse drags or moving touches. Start records the current yaw and pitch.
 * Update adds scaled drag deltas to them, clamps the pitch to ±59 degrees and writes both back.
 */
using UnityEngine;

[System.Serializable]
public class Camera2D : MonoBehaviour {

	public GameObject pCamera;
	public GameObject pCameraR;
	public GameObject pCameraL;

	public bool updateCamera = true;

	Vector2 lastPoint;

	float fRotateA = 0;
	float fRotateB = 0;

	/// <summary>
	/// A drag over the full screen height turns 50 degrees; at 1000 pixels high, a 100 pixel drag
	/// turns 5 degrees.
	/// </summary>
	float fScale = 50f / Screen.height;
	
	// Use this for initialization
	public virtual void Start () {
		if (Settings.mode3D)
		{
			pCamera.SetActive(false);
			pCameraR.SetActive(true);
			pCameraL.SetActive(true);
			pCamera.SetActive(false);
			// In 3D mode the pair stays active and this script removes itself.
			Destroy(this);
		}
		else
		{
			gameObject.SendMessage("OpenDiveSensorDestroy");
			pCamera.SetActive(true);
			if (pCameraR)
				pCameraR.SetActive(false);
			if (pCameraL)
				pCameraL.SetActive(false);
			// Destroy takes effect after this frame, so the angle reads below still run.
			if (!updateCamera) Destroy (this);
			
			fRotateA = transform.localEulerAngles.y;
			fRotateB = transform.localEulerAngles.x;
			// An upward pitch reads near 360; it is taken as the negative angle the clamp expects.
			if (fRotateB > 180) fRotateB -= 360;
		}
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		bool bMove = false;
		int i;
		Vector2 p1 = Vector2.zero;
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{
			// With several touches, only the last moving one in this frame steers.
			for (i = 0; i < Input.touchCount; i++)
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// A new touch resets the anchor, so its first move does not jump from where
					// the previous touch ended.
					lastPoint = Input.GetTouch(i).position;
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Moved)
				{
					p1 = Input.GetTouch(i).position;
					bMove = true;
				}
		} 
		else if (Input.GetMouseButtonDown(0)) 
		{
			lastPoint = Input.mousePosition;
		} 
		else if (Input.GetMouseButton(0)) 
		{
			p1 = Input.mousePosition;
			bMove = true;
		}

		if (bMove)
		{
			fRotateA += (p1.x - lastPoint.x) * fScale;
			// Subtracted, so an upward drag lowers the pitch value.
			fRotateB -= (p1.y - lastPoint.y) * fScale;
			
			lastPoint = p1;
			fRotateB = Mathf.Clamp(fRotateB, -59, 59);
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, fRotateA, transform.localEulerAngles.z);
			transform.localEulerAngles = new Vector3(fRotateB, transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
	}
}
