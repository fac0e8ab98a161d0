using UnityEngine;

public class UI_Screen : MonoBehaviour {
	// Public configuration var.
	public float popUpTime = 0.5f; // time in seconds the screen takes to pop up.
	public Transform pCamera;
	
	// Private var for internal use.
	private float scale; // current scale
	private bool isScreenActive = true; // active?
	
	
	void Start () {
		// popUpTime is at least 0.1 s, so the rate below is at most 10 per second.
		if( popUpTime < 0.1f )
			popUpTime = 0.1f;
	
		// 1 / x is slow, so do it once and multiply instead of devide every Update call.
		popUpTime = 1 / popUpTime;
		UpdateScale();
	} // function Start()
	
	public void UpdateScale(){
		transform.localScale = new Vector3(scale, scale, scale);
	} // UpdateScale()
	
	public void Activate () {
		scale = 0;
		isScreenActive = true;
		// popUpTime holds a rate after Start, so any rate under 0.1 shows the screen at full size
		// at once.
		if (popUpTime < 0.1f)
			scale = 1;
	} // function Activate()
	
	public void Deactivate() {
		isScreenActive = false;
	} // function Deactivate()
	
	void LateUpdate () {
		if (pCamera) {
			// Only the yaw follows the camera, so the screen turns to face it and keeps its own
			// pitch and roll.
			float rot = pCamera.eulerAngles.y;
			Vector3 angles = transform.eulerAngles;
			angles.y = rot;
			transform.eulerAngles = angles;
		}
	} // function LateUpdate()
	
	// Update is called once per frame
	void Update(){
		//Pop Up Screen
		if( isScreenActive && scale < 1){
			scale += Time.deltaTime * popUpTime;
			 if( scale > 1 )
			 	scale = 1;
			UpdateScale();
		}
		else if (!isScreenActive) {
			scale -= Time.deltaTime * popUpTime;
			if( scale < 0) {
				scale = 0;
				// The object is switched off only after shrinking to zero, so the closing
				// animation plays first.
				gameObject.SetActive(false); //deactivate after invisible
			}
			UpdateScale();
		}
	}
}
