using UnityEngine;

public enum SliderType { NONE, SOUND, SENSIVITY }
public class UI_Slider : MonoBehaviour {
    public GameObject commandObject;
    public string command = "execute";
    public string valueStr = "";
    
    // Button Variables
    [HideInInspector] public float fButtonFill = 0;
    [HideInInspector] public bool isHit = false;
    private Vector3 normalScale;
    public float scaleFactor = 1.5f;
    public float scaleSpeed = 2.0f;
    [HideInInspector] public float fillSpeed = 1;
    [HideInInspector] public object posTouched;
    
    public UI_CircularProgressJS circularProgress;
    
    // Slider variables.
    private Transform pointer;
    public float value = 0.5f;
    public SliderType type;
    
	// sets initial states for button.
	void Start () {
		normalScale = transform.localScale;
		
		if ( !commandObject )
			commandObject = GameObject.Find("Scripts");
		switch ( type ) {
			case SliderType.SOUND:
				 value = Settings.volume;
				 break;
			case SliderType.SENSIVITY:
				// Maps sensitivity from the min to max range onto 0 to 1; the value lies midway
				// when the setting sits halfway.
				value = (Settings.accSensitivity - MissionSettings.minSensivity) / (MissionSettings.maxSensivity - MissionSettings.minSensivity);
				break;
		}
		
		SetPosition();
	}
	
	// If the button is hit this publishes messages, and exczcutes commands, else resets the fill value.
	void Update () {
		// If this button has been hit 
		if(isHit){					
			// Fill if the button has been hit for you to select the button.
			fButtonFill += Time.deltaTime * fillSpeed;
			
			// Grows toward scaleFactor times the starting size while focused and shrinks back when
			// not.
			transform.localScale = Vector3.Lerp (transform.localScale, normalScale * scaleFactor, Time.deltaTime * scaleSpeed);
			
			if ( fButtonFill >= 1.0f ) {
				fButtonFill = 1;
				// Once full, fill stays at 1, so the value follows the gaze point every frame
				// while focused.
				SetValue();
			}
		}
		else {
			transform.localScale = Vector3.Lerp (transform.localScale, normalScale, Time.deltaTime * scaleSpeed);
			fButtonFill = 0;
		}
	} // function Update()
	
	// set pointer to match the value.
	public void SetPosition() {
		if (!pointer) {
			Transform go = transform.FindChild("Pointer");
			if (go)
				pointer = go.transform;
		}
		
		if (!pointer)
			return;
		Vector3 v = pointer.localPosition;
		v.y = 0;
		// Value 0 to 1 maps onto pointer x from -0.5 to 0.5 in slider space; 0.75 gives 0.25.
		v.x = value - 0.5f;
		
		pointer.localPosition = v;
	}
	
	// set value based on pointer position.
	public void SetValue() {
		if (!pointer)
			pointer = transform.FindChild("Pointer").transform;
		// posTouched must hold a Vector3; the cast throws if it was never set.
		pointer.position = (Vector3)posTouched;
		Vector3 v = pointer.localPosition;
		v.y = 0;
		v.x = Mathf.Clamp( v.x, -0.5f, 0.5f);
		pointer.localPosition = v;
		
		// x clamped to -0.5 to 0.5, so value stays in 0 to 1.
		value = v.x + 0.5f;
		if ( !commandObject )
			commandObject = GameObject.Find("Scripts");
		if ( !commandObject )
			return;
	
		// Receivers get the value in 0 to 1 and scale it themselves.
		commandObject.SendMessage(command, value);
	}
}
