/*
 * Flies a computer-controlled plane by turning steering decisions into joystick and throttle input
 * on the Airplane component, once per Update. Non-bombers check in a fixed order each frame:
 * collision avoidance first, then a random evasive burst, then a pursuit state machine against the
 * target that the FindTarget coroutine picks every few seconds. Bombers skip all of that and fly
 * straight, reversing once they get too far from the world origin. The helpers FlyTo and
 * FlyForward only write the stick, and the callers set the throttle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AIPilot : Targetable
{
	public bool bomber;
	public Cannon cannon;
	/// <summary>
	/// pTarget is the pursuit target chosen by FindTarget, and colisionTarget is the obstacle being
	/// avoided, which CheckCollision picks and clears.
	/// </summary>
	private GameObject pTarget, colisionTarget;
	private Airplane airplane;
	private Vector2 stick = new Vector2(0, 0);

	/// <summary>
	/// Until Time.time passes this value, Update flies straight at full throttle, as long as no
	/// collision is being avoided.
	/// </summary>
	public float evasiveTime;
	/// <summary>
	/// colisionTime is the earliest time of the next obstacle scan. It limits scans to one every
	/// 0.3 to 0.6 seconds.
	/// </summary>
	private float colisionTime;
	/// <summary>
	/// Pursuit state: 0 closes in, 2 flies straight through the pass, and 1 pulls away
	/// horizontally.
	/// </summary>
	private int state;
	private Vector3 flightDir;

	public readonly float questHuntProbability = 0.7f;
	/// <summary>
	/// Measured from the world origin, not from the start position.
	/// </summary>
	private readonly int distToTurnBack = 4000;
	private Vector3 turnBackVector = Vector3.zero;
	private bool isTurningBack;
	private float cooldownTurningBack = 50.0f;
	private float cooldownTurningBackLeft = 5.0f;
	public bool debug;

	/// <summary>
	/// Compared against squared distances, so it is roughly 122 units. Above that, the zeppelin
	/// stops being treated as an obstacle.
	/// </summary>
	private readonly float distanceToZeppelin = 15000.0f;
	private readonly float evasiveZeppelinAngle = 45;
	/// <summary>
	/// Forces the zeppelin escape direction to be computed on the first avoidance frame, even
	/// beyond the 5000 recompute radius.
	/// </summary>
	private bool setEvasiveDir;
	private Vector3 evasiveDir = Vector3.zero;
	
	public virtual void Start () {
		airplane = (Airplane)GetComponent(typeof(Airplane));
		
		// Zeroing the yaw keeps the spawn pitch and roll, and the resulting forward vector becomes
		// the fixed course for FlyBomber.
		if(bomber){	
			Vector3 angles = transform.eulerAngles;
			angles.y = 0;
			transform.eulerAngles = angles;
			flightDir = transform.forward;
		}
		else
			StartCoroutine_Auto(RandomEvasive());

		StartCoroutine_Auto(FindTarget());
	}


	public virtual void Evasive()
	{

	}

	/// <summary>
	/// Random.Range with ints excludes the maximum, so the wait is 17 to 24 seconds and the burst
	/// lasts 3 or 4 seconds.
	/// </summary>
	public virtual IEnumerator RandomEvasive()
	{
		while(true)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(17, 25));

			evasiveTime = Time.time + UnityEngine.Random.Range(3, 5);
		}
	}


	/// <summary>
	/// Re-targets only while pTarget is null. A quest plane is tried first with probability 0.7,
	/// and the nearest opposing plane is the fallback. A target found with HP below 1 is removed
	/// from the manager and dropped. The cannon receives the result even when it is null.
	/// </summary>
	public virtual IEnumerator FindTarget () {

		if(bomber)
			yield break;

		yield return new WaitForSeconds(1);

		while(true)
		{
			 yield return new WaitForSeconds(UnityEngine.Random.Range(4.0f, 12.0f));

			 if(planesManager && pTarget == null){
				if((UnityEngine.Random.value < questHuntProbability))
					pTarget = planesManager.GetQuestPlane(this.gameObject, 255 - this.party);	
	
				if(pTarget == null)	
					pTarget = planesManager.GetNearestPlane(this.gameObject, this.transform.position, 100000000.0f, 255 - this.party);
				
				if(pTarget){
					Airplane ar = (Airplane)pTarget.GetComponent(typeof(Airplane));
					if(ar && ar.HP < 1){
						planesManager.RemovePlane(pTarget);
						pTarget = null;
					}
				}
				
				if(cannon)
				{
					cannon.SetTarget(pTarget);
					cannon.party = this.GetParty();
				}			 	
			 }
		}
	}

	/// <summary>
	/// Expects a normalized direction, because the dot products are used directly as stick
	/// deflection. Example: a target behind and to the right gives dot &lt; 0 and y &gt; 0, so y
	/// becomes 1, stick.x becomes -1 and stick.y becomes 0, which is a full turn with no pitch.
	/// </summary>
	public virtual void FlyTo(Vector3 dir)
	{
		float dot = Vector3.Dot(dir, transform.forward);

		//pitch
		float p = Vector3.Dot(dir, transform.up);

		stick.y = -p;
		// Below 80 units of altitude, stick.y is held at -0.2 or lower. The yaw check further down
		// can still reset it to 0.
		if(transform.position.y < 80 && stick.y > -0.2f)
			stick.y = -0.2f;

		//yaw
		float y = Vector3.Dot(dir, transform.right);

		if(dot < 0)
		{
			if(y > 0)
				y = 1;
			else
				y = -1;
		}

		stick.x = -y;
		// While turning by more than 0.1, pitch is zeroed so the plane yaws without pitching at
		// the same time.
		if(Mathf.Abs(y) >0.1f)
			stick.y = 0;
		
		airplane.SetJoystick(stick);
	}

	public virtual void FlyForward()
	{
		stick = new Vector2(0, 0);
		airplane.SetJoystick(stick);
	}

	/// <summary>
	/// Returns true only on frames when it steered around an obstacle, so Update skips evasion and
	/// pursuit on those frames. A frame that merely picks a new obstacle returns false, and
	/// avoidance starts on the next frame.
	/// </summary>
	public virtual bool CheckCollision()
	{
		if(colisionTarget)
		{
			Targetable tr = (Targetable)colisionTarget.GetComponent(typeof(Targetable));

			float d;
			if(tr)
				d = tr.GetSqrDistance(transform.position);
			else
				d = Vector3.SqrMagnitude(colisionTarget.transform.position - transform.position); 

			bool zep = Zeppelin.instance != null;
			if(zep)
			{
				zep &= colisionTarget == (Zeppelin.instance.gameObject);
			}

			// Releases the obstacle past a squared distance of 15000 for the zeppelin, or 900 (30
			// units) for anything else, and then delays the next scan.
			if(d > (zep? distanceToZeppelin : 900)){
				colisionTarget = null;
				colisionTime = Time.time + UnityEngine.Random.Range(0.3f, 0.6f);
			}
			else{
				if(zep){
					// The escape direction starts from the zeppelin's forward axis, or its
					// reverse, whichever matches this plane's heading. It is then yawed 45 degrees
					// by side and pitched 45 degrees about world X by height. It is recomputed
					// every frame only inside a squared distance of 5000.
					if(setEvasiveDir || d <5000){
						bool front = Vector3.Dot(transform.forward, colisionTarget.transform.forward) > 0;
						var dir = (!front)? -colisionTarget.transform.forward: colisionTarget.transform.forward;

						bool left = Vector3.Dot(transform.forward, colisionTarget.transform.right) > 0;
						bool up = colisionTarget.transform.position.y < transform.position.y;

						evasiveDir = dir;
						if(front){
							if(left)
								evasiveDir = Quaternion.AngleAxis(-evasiveZeppelinAngle, Vector3.up) * dir;
							else
								evasiveDir = Quaternion.AngleAxis(evasiveZeppelinAngle, Vector3.up) * dir; 
						}
						else{
							if(left)
								evasiveDir = Quaternion.AngleAxis(evasiveZeppelinAngle, Vector3.up) * dir; 
							else
								evasiveDir = Quaternion.AngleAxis(-evasiveZeppelinAngle, Vector3.up) * dir;
						}

						evasiveDir = Quaternion.AngleAxis(up? evasiveZeppelinAngle : -evasiveZeppelinAngle, Vector3.right) * evasiveDir;
						setEvasiveDir = false;
					}

					FlyTo(evasiveDir);

					// Throttles down to 0.2 while the escape direction is not ahead, which
					// tightens the turn.
					airplane.SetTrottle(Vector3.Dot(evasiveDir, this.transform.forward) <= 0 ? 0.2f : 1.0f);
				}
				else{
					var dir = Vector3.Normalize(colisionTarget.transform.position - transform.position);

					FlyTo(-dir);

					// Slows to 0.8 while the obstacle is ahead or abeam, and uses full power once
					// it is behind.
					airplane.SetTrottle(Vector3.Dot(dir, this.transform.forward) >= 0 ? 0.8f : 1.0f);
				}

				return true;
			}
		}
		else
		{

			if(colisionTime < Time.time)
			{
				colisionTime = Time.time + UnityEngine.Random.Range(0.3f, 0.6f);

				
				if( colisionTarget == null && Zeppelin.instance != null)
				{	
					if(debug)
						Debug.Log("Distance to Zeppelin: " + Vector3.SqrMagnitude(transform.position -  Zeppelin.instance.transform.position));

					if(Vector3.SqrMagnitude(transform.position -  Zeppelin.instance.transform.position) < distanceToZeppelin){
						colisionTarget = Zeppelin.instance.gameObject;
						setEvasiveDir = true;
					}
				}


				if(colisionTarget == null)
					colisionTarget = planesManager.GetNearestPlane(this.gameObject, this.transform.position, 25.0f * 25.0f, 255);
			}


		}

		return false;
	}

	/// <summary>
	/// When the distance from the origin exceeds 4000, the bomber aims at its reversed heading.
	/// Once it is within about 18 degrees of that heading (dot &gt; 0.95), it counts down 50
	/// seconds of aligned frames before adopting the new heading. The distance check is skipped
	/// during that countdown, which stops an immediate second reversal while still beyond 4000.
	/// </summary>
	public virtual void FlyBomber()
	{
		if(isTurningBack)
		{
			FlyTo(turnBackVector);

			float mag = Vector3.Dot(transform.forward, turnBackVector);
			if(mag > 0.95f)
			{
				cooldownTurningBackLeft -= Time.deltaTime;
				if(cooldownTurningBackLeft <= 0)
				{
					isTurningBack = false;
					flightDir = transform.forward;
				}
			}	
		}
		else
		{
			FlyTo(flightDir);

			float mag = transform.position.magnitude;
			if(mag > distToTurnBack)
			{
				turnBackVector = -transform.forward;
				cooldownTurningBackLeft = cooldownTurningBack;
				isTurningBack = true;
			}	
		}
	}

	public virtual void Update()
	{
		if (bomber){
			FlyBomber();
			return;
		}

		if(this.colisionTarget != null){
			Debug.DrawRay(this.transform.position, this.evasiveDir * 20.0f);
		}

		if(CheckCollision())
			return;

		if(evasiveTime > Time.time){
			FlyForward();
			airplane.SetTrottle(1);
			return;
		}
	
		if(pTarget)
		{
			float dis = Vector3.SqrMagnitude(transform.position - pTarget.transform.position);
			

			// The else-if chain allows one transition per frame, and the 35/40 thresholds give
			// hysteresis. Example: at 30 units the state becomes 2, at 41 units it becomes 1, and
			// at 201 units it returns to 0.
			if(state==0 && dis<35.0f*35.0f){
				state = 2;
				airplane.SetTrottle(1);
			}
			else
			 if(state==2 && dis>40.0f*40.0f){
				state = 1;
			}
			else
			 if(state==1 && dis>200.0f*200.0f){
				state = 0;
			}
			
			
			if(state == 0)
			{
				var dir = pTarget.transform.position - transform.position;
				FlyTo(Vector3.Normalize(dir));	

				// The throttle scales with squared distance: 30 units gives 900/3600 = 0.25 and 60
				// units gives 1, so the plane slows as it closes.
				airplane.SetTrottle(dis / (60.0f * 60.0f));
			}
			else			
			if(state == 1)
			{
				var dir = pTarget.transform.position - transform.position;
				// Flattening the away vector makes the extension a level turn rather than a climb
				// or dive.
				dir.y = 0;
				FlyTo(Vector3.Normalize(-dir));

				airplane.SetTrottle(1);
			}
			else	
			{
				FlyForward();	
				airplane.SetTrottle(1);
			} 
		}
		else{
			FlyForward();
		} 

	}

}
