/*
 * Moves a CharacterMotor relative to the head's facing, and only in 3D mode. UpdateInput opens a
 * forward move window of movingTime seconds, locked to the head's yaw, from either an
 * accelerometer impulse or the Vertical axis. While the window lasts, fSpeed eases toward 1, and
 * afterwards back toward 0. Update rotates the result by the head rotation.
 * MovementFromAccelerometer(false) stops every update, while ChangeM and ChangeZ tune the impulse
 * thresholds shown on the optional HUD.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour 
{
	public Transform pHead;
	
	public TextMesh hud;
	public bool showHUD;
	
	public float constSpeed = 0;
	
	public float speed = 1.0f;
	private float fSpeed;
	private float fSideSpeed;
	private CharacterMotor motor;
	
	private bool bEnabled=true;
	
	private Vector3 moveTarget;
	private bool moveTo;
	
	private float moving = 0;
	private float movingTime = 0.8f;
	
	private float mag = 0.85f;
	private float z = 0.25f;
	
	private float moveAngle;
	
	void Awake()
	{
		motor = GetComponent(typeof (CharacterMotor)) as CharacterMotor;
	}
	
	
	void Start() 
	{
		if(!Settings.mode3D)
		   Destroy(this);
		else
		  if(!showHUD)
		    if(hud)
		      hud.gameObject.SetActive(false);
	}
	
	public void MovementFromAccelerometer(bool v)
	{
		bEnabled = v;
	}
	
	public virtual void ChangeM(float f)
	{
		print("change m "+f);
		mag +=f;
	}
	
	public virtual void ChangeZ(float f)
	{ z +=f; }
	
	public virtual void UpdateInput()
	{
		fSideSpeed = 0; 
		
		float x = Input.acceleration.x;
		float y = Input.acceleration.y;
		float z = Input.acceleration.z;
		
		float v = 0.85f;
		if(moving > 0 ) v = mag;
		
		// An impulse needs a small z reading and a squared magnitude between 0.2 and a cap. The
		// cap is 0.85 when idle and mag while a move is running.
		if(Mathf.Abs(z) < this.z) 
		  if(Input.acceleration.sqrMagnitude < v) 
		    if(Input.acceleration.sqrMagnitude > 0.2f)
		    {
			  moving = movingTime;
			  moveAngle = pHead.eulerAngles.y;
		    }
		
		
		// A z reading above twice the threshold, by default 0.5, cancels any move at once.
		if(Mathf.Abs(z) > this.z*2)
		   moving = 0;
		
		
		if(showHUD)
		 if(hud)
		 {
		   hud.text = string.Empty;
		   hud.text += "mag "+mag.ToString("#.00")+" z "+this.z.ToString("#.00");
		   hud.text += "\nm "+Input.acceleration.sqrMagnitude.ToString("#.00");
		   hud.text += "\ns "+fSpeed;
		 }
		
		if(Input.GetAxis("Vertical")>0.1f) 
		{
			moving = movingTime;
			moveAngle = pHead.eulerAngles.y;
		}
		
		fSideSpeed = Input.GetAxis("Horizontal");
		
		// A local pitch between 270 and 350 degrees, meaning the head is tilted up by 10 to 90,
		// stops the move.
		if(pHead.localEulerAngles.x > 270)
		  if(pHead.localEulerAngles.x < 350)
		 	  moving = 0;
		
		if(moving > 0)
		{
			// The yaw change is wrapped into -180..180; for example, 350 - 10 = 340 becomes -20.
			// Turning more than 50 degrees away from the starting yaw ends the move and halves the
			// speed.
			float dAngle = moveAngle - pHead.eulerAngles.y;
			if(dAngle > 180)dAngle-=360;
			if(dAngle < -180)dAngle+=360;
			
			if(Mathf.Abs(dAngle) > 50)
			{
				moving = 0;
				fSpeed /=2;
			}
			else
			{
				moving -= Time.deltaTime;
				fSpeed = Mathf.Lerp(fSpeed,1,Time.deltaTime*3);
			}
		}
		else
		  fSpeed = Mathf.Lerp(fSpeed,0,Time.deltaTime*3);
	}
	
	void Update() 
	{
		if(!bEnabled)   return;
		
		UpdateInput();
		
		// constSpeed is added after scaling, so it keeps pushing forward even when fSpeed is 0.
		Vector3 moveVector = new Vector3(fSideSpeed, 0, fSpeed*speed + constSpeed);
		
		motor.inputMoveDirection = pHead.rotation * moveVector;
	}
}
