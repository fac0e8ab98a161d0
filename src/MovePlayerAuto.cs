/*
 * Walks the CharacterMotor straight toward a position captured when MoveTo is called. Later
 * movement of the target object is not followed. Each Update sends a unit direction until the
 * squared distance falls to 0.1 or less, about 0.32 units. It then zeroes the input and clears
 * moveTo.
 */
using UnityEngine;

public class MovePlayerAuto : MonoBehaviour 
{
	private float fSpeed;
	private float fSideSpeed;
	private CharacterMotor motor;
	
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
	
	public virtual void MoveTo(GameObject target)
	{
		moveTarget = target.transform.position;
		moveTo = true;
	}

	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(moveTo)
		{
			motor.inputMoveDirection = Vector3.zero;
			Vector3 toDir = moveTarget-transform.position; 
			if(toDir.sqrMagnitude > 0.1f)
			{
				motor.inputMoveDirection = Vector3.Normalize(toDir);	
			}
			else
			{
				moveTo = false;
				motor.inputMoveDirection = Vector3.zero;	
			}
		}
	}
}
