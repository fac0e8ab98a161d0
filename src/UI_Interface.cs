using UnityEngine;

public class UI_Interface : MonoBehaviour {
	// Public config vars.
	public GameObject activeScreen;
	public Transform pCamera;
	public GameObject pCursor;
	public float cursorActivateTime = 2.0f; //time in s to 100%
	public float cursorTopAngle = 60.0f;
	public float cursorBottomAngle = 30.0f;
	private bool cursorActive = false;
	private GameObject pButton; // currenly focused button.
	private UI_Button buttonScript; // reference to the current button script.
	private UI_Slider sliderScript; // reference to the current slider script.
	private Button gazeButton; // reference to the current Button script.
	private float fButtonFill = 0;
	
	private float cursorDistance = 1.8f;
	private bool mode3D = false;
	
	private UI_CircularProgressJS cursorTorus; // reference to the cursor torus script.
	
	// List of all buttons available. Used to activate cursor.
	private GameObject[] buttons;
	
	void Start () {
		mode3D = Settings.mode3D;
		
		// Stored as a rate from here on: the default 2 s becomes 0.5 per second.
		cursorActivateTime = 1 / cursorActivateTime;
		// active menu
		activeScreen.SetActive (true);
		// Screens react to Activate by restarting their pop-up scale from zero.
		activeScreen.SendMessage ("Activate");
		
		pCursor.SetActive (false);
		//grab needed values.
		pCamera = Camera.main.transform;
		Init2();
	} // Start()
	
	public void Init2() {
	// Somehow the cursors will not work if they are not initialized once.
	pCursor.SetActive(true);
	pCursor.SetActive(false);
	} // function Init2()
	
	// only raycast and get buttons.
	public void HitButton () {
		// Get reference to the torus holding the bar that shows how long you have to focus on a button.
		if ( cursorTorus == null ) {  
			GameObject go = GameObject.FindGameObjectWithTag("Torus"); 
			if ( go ) cursorTorus = (UI_CircularProgressJS)go.GetComponent("UI_CircularProgressJS");
		}
	
		// Create raycast structure 
		RaycastHit CursorCast = new RaycastHit();
		
		LayerMask CursorLayer;
		// Only colliders on layer 10 are hit, so buttons and sliders must sit on that layer.
		CursorLayer = 1 << 10;  // layer 10: Menu.
		
		// Cast ray and init data if something is hit.
		if( Physics.Raycast( pCursor.transform.position, pCursor.transform.forward, out CursorCast, 30, CursorLayer ) ) {
			// Same object as last frame: keep the hit flags set and show its fill on the torus.
			if( CursorCast.transform.gameObject == pButton ) {
				if(buttonScript)
					buttonScript.isHit = true;
				if(gazeButton)
					gazeButton.isHit = true;
				
				if (sliderScript) {
					sliderScript.isHit = true;
					sliderScript.posTouched = CursorCast.point;
				}
				if( cursorTorus ) {
					float xOff = 0;
					if( buttonScript )
						xOff = buttonScript.fButtonFill;
					if( sliderScript )
						xOff = sliderScript.fButtonFill;
					if( gazeButton )
						xOff = gazeButton.fButtonFill;
					cursorTorus.SetBar( xOff );
					cursorTorus.renderer.enabled = true;
				}	
			}
			else {
				//RollOut
				if (pButton != null)
					RollOut();
				
				//RollOver
				pButton = CursorCast.transform.gameObject;
				// Either script may be missing; each lookup returns null and is skipped.
				buttonScript = (UI_Button)pButton.GetComponent ( typeof(UI_Button) );
				if(buttonScript) {
						buttonScript.isHit = true;
						buttonScript.fillSpeed = cursorActivateTime;
				}
				
				gazeButton = (Button)pButton.GetComponent ( typeof(Button) );
				if(gazeButton)
					gazeButton.isHit = true;
				
				sliderScript = (UI_Slider)pButton.GetComponent ( typeof(UI_Slider) );
				if(sliderScript) {
					sliderScript.isHit = true;
					sliderScript.fillSpeed = cursorActivateTime;
				}
			}
		}
		else {
			// Nothing under the cursor: stop the fill on the last object and hide the torus, but
			// keep pButton so the same object resumes on its next hit.
			if (pButton)
				RollOut();
			
			if ( cursorTorus )
				cursorTorus.renderer.enabled = false;
		}
		
	} // function HitButton()

	// Stops the fill on the last focused object.
	void RollOut () {
		if(buttonScript)
			buttonScript.isHit = false;
		if(gazeButton)
			gazeButton.isHit = false;
		if (sliderScript)
			sliderScript.isHit = false;
	}

	// Move cursor object in the view direction
	public void UpdateCursor () {
		// Outside headset mode or with the cursor hidden, the cursor keeps its last pose.
		if ( !cursorActive || !mode3D ) return;
	
		pCursor.transform.rotation = pCamera.rotation;
		// cursorDistance is set each frame from the nearest button, so the cursor floats just in
		// front of it.
		pCursor.transform.position = pCamera.position + pCamera.forward * cursorDistance;
	} // function UpdateCursor()
	
	void Update () {
		if (mode3D)
			Update3D();
		else
			Update2D();
	}
	
	// Update in 3D mode (Cardboard). Active and update cursor and activate buttons.
	public void Update3D () {
		CheckCursorActivation();
		
	    if( cursorActive ) 
	    	HitButton();
	    else if (pButton)
	    	// Looking away from the whole menu loses the progress, as looking at empty space does.
	    	RollOut();
	} // function Update3D()
	
	
	// Minimum direction vector dot product to make the cursor active.
	public float minDotProductToActivateCursor = 0.9f;
	public float cursorDistanceFromButtons = 0.5f;
	public void CheckCursorActivation () {
		if (!mode3D)
			return;
	
		// Fetched once here and again on each screen change; buttons added later are not seen in
		// between.
		if (buttons == null )
			buttons = GameObject.FindGameObjectsWithTag("Button");
		
		if ( buttons == null || buttons.Length == 0 )
			return;
	
		float maxDot = Mathf.NegativeInfinity;
		GameObject maxButton = null;
		for (int i = 0; i < buttons.Length; i++) {
			// Destroyed buttons compare equal to null and are skipped.
			if (buttons [i] == null) {
				continue;
			}
			
			Vector3 camForward = pCamera.forward;
			Vector3 v = buttons [i].transform.position - pCamera.transform.position;
			
			float tmpDot = Vector3.Dot (camForward, v.normalized);
			// Picks the button closest to the view direction; the first valid button always sets
			// maxDot.
			if (maxButton == null || maxDot < tmpDot) {
				maxButton = buttons [i];
				maxDot = tmpDot;
			}
		}
		
		// maxButton stays null when every entry is destroyed, and this line then throws.
		Vector3 diff = maxButton.transform.position - pCamera.transform.position;
		cursorDistance = diff.magnitude - cursorDistanceFromButtons;
		// At the default 0.9 the button must lie within about 26 degrees of the view direction.
		cursorActive = maxDot >= minDotProductToActivateCursor;
		pCursor.SetActive (cursorActive);
	} // function CheckCursorActivation()
	
	// Updater for 2D mode (Mobile). Get touch and fire events.
	public void Update2D () {
		int action = 0;// (nothing).
		Vector2 vTouch;
		
		// Touch takes priority over the mouse; only the first touch is read and moving or held
		// phases are ignored.
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				action = 1; // down
				vTouch = Input.GetTouch(0).position;
			}
			else if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				action = 2; // up
				vTouch = Input.GetTouch(0).position;
			}
			else
				return;
		} else if ( Input.GetMouseButtonDown(0) ) {
			action = 1;
			vTouch = Input.mousePosition;
		} else if ( pButton && !Input.GetMouseButton(0) ) {
			// With the mouse released and a button still pressed, a release is sent so the press
			// does not stay open.
			action = 2; //fixes floating buttons when mouse is up.
			vTouch = Input.mousePosition;
		} else
			return;
	
	    RaycastHit CursorCast = new RaycastHit();
	    Ray ray = Camera.main.ScreenPointToRay( vTouch );
	   	LayerMask CursorLayer;
	    CursorLayer = 1 << 10;  // write down the layer number of the collider the ray should hit
	
	    if( Physics.Raycast( ray, out CursorCast, 10, CursorLayer ) ) {
	    	if (action == 1)
    			pButton = CursorCast.transform.gameObject;
    			
	    	if (action == 2) {
	    		// A command fires only when press and release land on the same object.
	    		if (pButton == CursorCast.transform.gameObject)
					pButton.SendMessage("ExecuteCommand", SendMessageOptions.DontRequireReceiver); //activate now.
				pButton = null;
	    	}
		} else {
			// Releasing or pressing off any menu collider cancels the pending press.
			pButton = null;
		}
	} // function Update2D()
	
	//use transitions instead to make animations.
	public void TransitionTo(GameObject screen) {
		// Choosing the current screen does nothing, so it is not deactivated and reactivated.
		if (screen != activeScreen) { 
			//deactivate current screen.
			activeScreen.SendMessage ("Deactivate");
		
			//swap
			activeScreen = screen;
		
			//Activate new screen.
			activeScreen.SetActive (true);
			activeScreen.SendMessage ("Activate");
			
			//Refresh buttons
			buttons = GameObject.FindGameObjectsWithTag("Button");
		}
	}
	
	// order cursor at end after everything else is moved. Must manually manage this since zooming happens in its own update call.
	void LateUpdate () {
		UpdateCursor();
	} // function LateUpdate()
}
