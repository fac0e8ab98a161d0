/*
 * Flies the player each late update. Speed comes from the plane's pitch, the plane moves along its
 * nose, and it steers toward where the head is looking. Steering switches on when the head faces
 * near the nose and off when it looks well away, with a dead band in between. The plane is also
 * kept at height 10 or above and yawed to counter its bank. A horizontal direction marker copies
 * the plane's heading.
 */
using UnityEngine;

public class FlyPlayer : MonoBehaviour {

	public Transform pHead;
	public Transform pPlane;
	public Transform pDirectionHorizontal;
	public Transform pSpeedMeter;
	public float constSpeed;
	
	private bool rotateShip;

	public float speed;
	public AudioSource audioS;
	public bool pullUp;

	public FlyPlayer(){
		rotateShip = true;
		speed = 0.66f;
	}

	public virtual void Start () {
		audioS = GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	public virtual void LateUpdate () {
			
		if( transform.position.y < 10 ){
			transform.position = new Vector3( transform.position.x, 10, transform.position.z );
		}

		float value;

		// Level flight gives a speed of 1, nose straight up gives 0.1, and nose straight down
		// gives 1.9.
		speed = 1-Vector3.Dot( Vector3.up, pPlane.forward )*0.9f;
		audioS.pitch = 0.7f + speed * 0.7f;


		pSpeedMeter.localEulerAngles = new Vector3(pSpeedMeter.localEulerAngles.x, pSpeedMeter.localEulerAngles.y, -speed*50 );

		transform.position = transform.position + pPlane.forward * speed * constSpeed * Time.deltaTime;
		
		
		value = Vector3.Dot( pHead.forward, pPlane.forward );


		if( value > 0.9f )
			rotateShip = true;
		else if( value < 0.7f )
			rotateShip = false;

		float rotationSpeed = Time.deltaTime*90;
		
		if( rotateShip ){
			value = Vector3.Dot( pHead.right, pPlane.up );
			pPlane.Rotate (0,0, value * rotationSpeed  );
			
			value = Vector3.Dot( pHead.forward, pPlane.up );
			pPlane.Rotate (-value * rotationSpeed  ,0,0 );
		}

		value = Vector3.Dot( pPlane.right, Vector3.up );
		pPlane.Rotate (0,-value * rotationSpeed,0, Space.World );

		
		float vectorY = pPlane.eulerAngles.y;
		
		pDirectionHorizontal.eulerAngles = new Vector3( pDirectionHorizontal.eulerAngles.x, vectorY, pDirectionHorizontal.eulerAngles.z);
	}
}
