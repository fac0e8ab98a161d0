/*
 * Turns the player's airplane into joystick axes each frame. 3D mode steers from the head
 * orientation. 2D mode uses the accelerometer or on-screen joystick on mobile and the input axes
 * elsewhere. Both modes share one boundary rule: beyond dist from the origin while heading
 * outward, the plane holds a fixed 0.3 turn until it faces mostly back toward the origin.
 */
using UnityEngine;

[System.Serializable]
public class UserPlaneControl : MonoBehaviour {

	public Transform pHead;
	public Transform pPlane;
	public AnimatePilot pPilot;
	private int dist = 4000;
	private bool rotatePlane;
	private Airplane airplane;

	private bool turnBack;
	private float turnDir;
	private bool acc = true;
	private float horizontalMultiplier = 0.5f;

	public MyJoystick joystick;
	private readonly float joystickDump = 2;
	private Vector2 lastStick = Vector2.zero;
	private Vector2 axisJoyFactor = new Vector2 (1,1);
	private Vector2 lastPoint; // запомнить перетакачку
	private float fScale = Settings.accSensitivity / Screen.height;
	/// <summary>
	/// Accelerometer y reading treated as neutral, so holding the device at -0.7 gives zero pitch.
	/// </summary>
	private float acc0 = -0.7f;
	private bool mouseControl = false;



	public void Start () {
		airplane	=	GetComponent<Airplane>();
		Settings.joystickInverted = PlayerPrefs.GetInt("joystickInv", 0)==1;
		Settings.joystickSensitivity  = PlayerPrefs.GetFloat("joystickSensitivity", 0.5f);
	}

	public void Evasive () {
	}

	public void Update() {
		if(Settings.mode3D)
		    Update3D();
		else
		    Update2D();
	}


	public void Update3D () {
		Vector2 axis = new Vector2(0,0);
		float playerPos = Vector3.Magnitude(transform.position);
		Vector3 playerDir = transform.position/playerPos;
		float dot;

		// The turn ends once the nose points within about 46 degrees of the direction toward the
		// origin.
		if (turnBack) { // если мы не дошли до конца, то продолжаем поворачивать
			dot = Vector3.Dot(playerDir, pPlane.forward);
			if (dot < -0.7f) turnBack = false;
			axis.x = turnDir;

			airplane.SetJoystick(axis);
			if (pPilot) pPilot.SetStick(axis.x);

		} else {

			if (playerPos > dist) {
				dot = Vector3.Dot(playerDir, pPlane.forward);

				if (dot > 0) { // поворачиваем назад
					turnBack = true;
					// The turn goes toward the side the outward direction lies on: outward to the
					// plane's right gives +0.3.
					if (Vector3.Dot(playerDir, pPlane.right) > 0) // определить направление поворота, вправо или влево
						turnDir=0.3f;
					else
						turnDir=-0.3f;
				}
			}

			dot = Vector3.Dot(pHead.forward, pPlane.forward);
			// Hysteresis: pitch control switches on above 0.75 and off below 0.70, so a head angle
			// near 43 degrees does not make it flicker.
			if (dot > 0.75f) rotatePlane = true; else if (dot < 0.70f) rotatePlane = false;

			if (rotatePlane)
				axis.y = -Vector3.Dot(pHead.forward, pPlane.up);

			float dotRight = Vector3.Dot(pHead.right, Vector3.up);
			axis.x = dotRight;

			airplane.SetJoystick(axis);
			if (pPilot) pPilot.SetStick(axis.x);
		}


	}

	public void Update2D() {
		Vector2 axis = new Vector2(0,0);
		float playerPos = Vector3.Magnitude(transform.position);
		Vector3 playerDir = transform.position/playerPos;
		float dot;

		if (turnBack) { // если мы не дошли до конца, то продолжаем поворачивать
			dot = Vector3.Dot(playerDir, pPlane.forward);
			if (dot < -0.7f) turnBack = false;
			axis.x = turnDir;

			airplane.SetJoystick(axis);
			if (pPilot) pPilot.SetStick(axis.x);
		} else {

			if (playerPos > dist) {
				dot = Vector3.Dot(playerDir, pPlane.forward);

				if (dot > 0) { // поворачиваем назад
					turnBack = true;
					if (Vector3.Dot(playerDir, pPlane.right) > 0) // определить направление поворота, вправо или влево
						turnDir=0.3f;
					else
						turnDir=-0.3f;
				}
			}

			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
				if (!Settings.joystick)
				{
					// Roll is halved relative to pitch: with a sensitivity of 2, an acceleration x
					// of 0.4 gives -0.4.
					axis.x = Mathf.Clamp(-Input.acceleration.x* Settings.accSensitivity * horizontalMultiplier, -1, 1);
					axis.y = Mathf.Clamp((Input.acceleration.y-acc0) * Settings.accSensitivity, -1, 1);
				} else { // Joystick
					Vector2 temp = new Vector2();

					temp.x = transFunction(-joystick.axis.x);
				  temp.y = transFunction(!Settings.joystickInverted? -joystick.axis.y : joystick.axis.y);
				// Eases toward the shaped stick value; at 60 fps, deltaTime times 2 moves about 3
				// percent of the gap each frame.
				axis = Vector2.Lerp(lastStick,temp,Time.deltaTime*joystickDump);
				// With the joystick released, pitch keeps its last value instead of easing back.
				if(!joystick.IsTouched()) axis.y=lastStick.y;
				}
			}
			else {
				axis.x = -Input.GetAxis("Horizontal")*0.6f;
				axis.y = -Input.GetAxis("Vertical");
			}
			// Only this 2D path stores lastStick for the next frame's smoothing.
			lastStick = axis;
			airplane.SetJoystick(axis);
			if (pPilot) pPilot.SetStick(axis.x);

		}
	}

	/// <summary>
	/// Scales the input by 0.5 to 1.5 according to sensitivity, clamps it, then squares it while
	/// keeping the sign, capped at 0.6. For example, 0.5 at sensitivity 0.5 gives 0.15.
	/// </summary>
	public float transFunction(float val) {
	  float sens = Mathf.Lerp(0.5f,1.5f,Settings.joystickSensitivity);
	  val = Mathf.Clamp(val*sens,-1,1);
	  return Mathf.Sign(val)*Mathf.Pow(val,2)*0.6f;
	}

}
