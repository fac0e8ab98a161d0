/*
 * Keyboard movement for the non-3D mode; the component removes itself when Settings.mode3D is set.
 * Otherwise, each Update feeds the Vertical and Horizontal axes, scaled by speed, to the
 * CharacterMotor in the head's rotated frame.
 */
using UnityEngine;

public class MovePlayer2D : MonoBehaviour 
{
	public Transform pHead;
	
	public float speed = 1.0f;
	private float fSpeed;
	private float fSideSpeed;
	private CharacterMotor motor;
	
	private float moving = 0;
	private float movingTime = 0.8f;
	
	private float mag = 0.85f;
	private float z = 0.25f;
	
	private float moveAngle;
	
	private Vector2 lastPoint;
	
	private float fScale =4.0f/Screen.height;

	void Awake()
	{
		motor = GetComponent(typeof (CharacterMotor)) as CharacterMotor;
	}
	
	
	void Start() 
	{
		if(Settings.mode3D)
		    Destroy(this);
	}
	
	public virtual void UpdateInput()
	{
		moveAngle = pHead.eulerAngles.y;
		
		bool touched = false;
  
		// On Android and iOS the axes are never read, so fSpeed and fSideSpeed keep their previous
		// values, which are zero unless set earlier.
		if(Application.platform == RuntimePlatform.Android
		|| Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return;
		}
		
		fSpeed = Input.GetAxis("Vertical");
		fSideSpeed = Input.GetAxis("Horizontal");
	}
	
	void Update() 
	{
		UpdateInput();
		
		Vector3 moveVector = new Vector3(fSideSpeed*speed, 0, fSpeed*speed);
		
		motor.inputMoveDirection = pHead.rotation * moveVector;
	}
}
