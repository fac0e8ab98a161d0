/*
 * Flies one aircraft each physics step and handles its damage and crashes. FixedUpdate runs
 * UpdateHP, eases the stick toward the input last given to SetJoystick and, unless paused, moves
 * and turns the plane in UpdateFlight, which also poses the control surfaces. Hit lowers HP and
 * shows or restores smoke. Below 1 HP it pays score for a player kill, spawns debris and calls
 * Bum, and collisions call Bum directly. Bum explodes once per life through the crashed flag,
 * which Respawn clears. Player craft heal after a quiet spell and gain achievement progress every
 * second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Airplane : MonoBehaviour {
	public bool playerCraft;
	public Transform pPlane;
	public float maxSpeed=55;
	public float maxTurnSpeed=90;
	/// <summary>
	/// Height limits that SetJoystick applies only when GameModeSettings.CanFallDown() is false.
	/// Above maxHeight a climbing (negative) pitch is zeroed, below minHeight a diving one is
	/// zeroed, and below minHeight2 pitch is forced to -0.2.
	/// </summary>
	int minHeight=50;
	int minHeight2=20;
	int maxHeight=500;
	public int type=1;
	public int points=100;
	public float climb=5;
	public float HP = 100;
	
	public GameObject smoke;
	public GameObject hitExpl;
	public GameObject expl;
	
	public Transform aileronL;
	public Transform aileronR;
	public Transform rudder;
	public Transform rudder2;
	
	public GameObject partsPrefab;
	GameObject mysmoke = null;
	
	/// <summary>
	/// checkPointBoost eases toward checkPointBoostDest at checkPointBoostSpeedChange per second in
	/// UpdateFlight and multiplies actualSpeed; with both at 1 speed is unchanged.
	/// </summary>
	public float checkPointBoostDest = 1;
	public float checkPointBoostSpeedChange = 1;
	float checkPointBoost = 1;
	float speedPercent=1;
	/// <summary>
	/// inputstick holds the latest request, and stick trails it through UpdateStick; flight and
	/// wing poses read only stick.
	/// </summary>
	Vector2 stick = new Vector2(0,0);
	Vector2 inputstick = new Vector2(0,0);
	Vector2 stickvel = new Vector2(0,0);
	float trottle = 1;
	float maxHP=100;
	float roll;
	float timeToReplenishHP=5;//retreat from combat for that many seconds and the plane will be completely healed
	/// <summary>
	/// Counts down each FixedUpdate; player hits reset it to timeToReplenishHP, and auto heal runs
	/// only once it reaches 0 or less.
	/// </summary>
	float timeToReplenishHPLeft;
    public float manualSpeed = 1f;
    private float currentManualSpeed = 1f;
    private float manualSpeedChange = 0.5f;
    /// <summary>
    /// Set only in the CanFallDown branch of SetJoystick; while true, UpdateFlight ignores manual
    /// speed and IsEngineOn reports false.
    /// </summary>
    private bool isFallingDown = false;
    public Vector3 actualSpeed = Vector3.zero;
    public GameObject collideParticle;
	
	/// <summary>
	/// Placeholder until Start sets Ally for the player or reads the AIPilot party; Hit(Missile)
	/// passes it to the damage rule.
	/// </summary>
	int party=(int)Team.Enemy;
	
	float smokeEmission;
	ParticleSystem smokeParticle;
	float smokeEmission2;
	ParticleSystem smokeParticle2;
	
	bool crashed;
	bool groundCrashed;
	
	public AudioSource[] hitAudio;
	
	bool hitByPlayer = false;
	
	public virtual void  Start () {
		if(!pPlane)
			pPlane = transform;
		
		// The inspector HP becomes the full value, so GetHPPercent, healing and the half-HP smoke
		// threshold all measure against it.
		maxHP = HP;
		
		// Divided once here, so the default 55 becomes about 15.28 world units per second in the
		// speed formulas.
		maxSpeed/= 3.6f;
	
		if(playerCraft)
		{
			StartCoroutine(CalculateAchievement());
			
			party = (int)Team.Ally;
		}
		else{
			// Non-player craft must carry an AIPilot; its party decides friendly-fire damage and
			// the ally or enemy down notice in Bum.
			party = ((AIPilot)GetComponent(typeof(AIPilot))).GetParty();
		}
	}
	
	public virtual void  Respawn () {
		HP = maxHP;
		// A new life: the next crash explodes again.
		crashed = groundCrashed = false;
		// Respawn depends on a scene object named PlayerStart for position and rotation; smoke
		// emission is also zeroed, and Hit restores it.
		GameObject spawn = GameObject.Find("PlayerStart");
		
		transform.position = spawn.transform.position;
		transform.rotation = spawn.transform.rotation;
		if(smokeParticle)
			smokeParticle.emissionRate = 0;
		
		if(smokeParticle2)
			smokeParticle2.emissionRate = 0;
	}
	
	public virtual Vector3 GetCurrentSpeedV () {
		// Leaves out manual speed and checkpoint boost, unlike actualSpeed; Hit passes this value
		// to spawned debris.
		return pPlane.forward * speedPercent * maxSpeed;
	}
	
	public virtual float GetSpeedPercent () {
		// GetManualSpeed moves its easing one step per call, so reading this also advances manual
		// speed.
		return speedPercent * GetManualSpeed();
	}
	
	public virtual float GetHPPercent () {
		return HP/maxHP;
	}
	
	public virtual void SetJoystick ( Vector2 s  ) {
		if(!GameModeSettings.CanFallDown())
		{
			if(transform.position.y > maxHeight && s.y < 0)
				s.y = 0;
	
			if(transform.position.y < minHeight && s.y > 0)
				s.y = 0;
	
			if(transform.position.y < minHeight2)
				s.y = -0.2f;
		}
		else
		{
			// Falling starts once eased manual speed drops under 0.3; pitch input is then forced
			// to 0.5, a nose-down value.
			isFallingDown = 0.3f > GetManualSpeed();
			
			if(isFallingDown)
			    s.y = 0.5f;
		}

		inputstick = s;
	}
	
	public virtual void SetTrottle ( float t  ) {
		// Clamps the target to 0.2–1 and closes a deltaTime fraction of the gap per call. Example:
		// throttle 1, t 0, deltaTime 0.02 gives 1 + (0.2 - 1) * 0.02 = 0.984.
		trottle = Mathf.Lerp(trottle, Mathf.Clamp(t,0.2f,1), Time.deltaTime);
	}
	
	public virtual void Bum () {
		if(crashed)
			return;
		
		crashed = true;
		
		if(expl){
			GameObject ex = (GameObject)Instantiate(expl, transform.position, Quaternion.identity);
			Destroy(ex,5);
		}
		
		// Destroy takes effect after the frame, so sounds and notices below still run for a
		// destroyed AI craft.
		if(!playerCraft)
			Destroy(gameObject);

		if(Settings.GetSound())
			if(groundCrashed)
				Destroy(Instantiate(Resources.Load("Sound/GroundExplosion"+Random.Range(1,4)), transform.position, Quaternion.identity),5);
			else
				Destroy(Instantiate(Resources.Load("Sound/PlaneExplosion"+Random.Range(1,4)), transform.position, Quaternion.identity),5);
		
		PlanesManager planeManager = (PlanesManager)FindObjectOfType(typeof(PlanesManager));
	    AIPilot ai = (AIPilot)this.gameObject.GetComponent(typeof(AIPilot));
        // Only craft with an AIPilot raise the ally-down or enemy-down screen, and only enemy
        // losses count toward planesKilled.
        if (ai)
        {
            if ((this.gameObject.GetComponent(typeof(AIPilot)) as AIPilot).GetParty() == (int)Team.Ally)
            {
                GlobalAudio.instance.Play(SOUND_ID.ALERT_2);
				planeManager.DisplayScreen(ScreenType.AllyDown);
            } else
            {
				GlobalAudio.instance.Play(SOUND_ID.ALERT_1);
				planeManager.DisplayScreen(ScreenType.EnemyDown);
				planeManager.planesKilled++;
            }
        }
	}

	
	
	public virtual IEnumerator CalculateAchievement()
	{
		while(true)
		{
			yield return new WaitForSeconds(1); // we only need this update every second so we save some resources
			
			// While HP is under 1 no progress is added; counting resumes after Respawn restores
			// HP.
			if(HP < 1)continue; // no progress while down; it goes on after a respawn
			
			if(AchievementManager.Instance().ApplyProgress("ach_id11_2hours", 1))
			{
				PlanesManager planeManager = (PlanesManager)FindObjectOfType(typeof(PlanesManager));
				planeManager.DisplayScreen(ScreenType.Achievement);
			}
		}
	}
	
	public virtual void UpdateHP () {
		// Sinking below -5 sets groundCrashed before the 10000 damage, so the Bum it triggers
		// picks a ground explosion sound.
		if(transform.position.y < -5)
		{
			groundCrashed = true;
			Hit(10000);
		}
		
		if(HP < 1)//plane crashed
		{
			trottle = 1;
			
			//crash
			float dot = Vector3.Dot(pPlane.right,Vector3.up);
			
			// In a crash, a wing tilt past 0.2 gets only a slight pitch; otherwise pitch is 1
			// minus the nose's downward component, so 1 when level and 0 when vertical.
			if(Mathf.Abs(dot) > 0.2f)
				inputstick.y = 0.1f;
			else
				inputstick.y = 1-Vector3.Dot(pPlane.forward,-Vector3.up);
			
			// Roll input equals the right wing's upward component, so the tilt keeps feeding
			// itself as the wreck goes down.
			inputstick.x = Vector3.Dot(pPlane.right,Vector3.up);
		}
		else
		{
			if(this.mysmoke && !playerCraft)
			{
				// A smoking AI craft bleeds 5 HP per second, and throttle follows HP: at HP 40,
				// throttle is 0.5 + 40/200 = 0.7.
				HP -= Time.deltaTime*5;
				trottle = 0.5f + HP/200;
			}

			if(playerCraft && HP > 1 && HP < maxHP && timeToReplenishHPLeft <= 0)
			{
				//auto heal
				HP += Time.fixedDeltaTime*(10 + (HP)/20)*GameModeSettings.GetHPRecoveryRate();
				
				if(mysmoke && HP > maxHP/2)
				{
					smokeParticle.emissionRate = 0;
					if(smokeParticle2)
						smokeParticle2.emissionRate = 0;
				}
			}
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		
		// HP of 0 or less marks a crash in progress, so further contacts are ignored.
		if(HP <= 0) //already crashed...
			return;
		
		if(playerCraft)
		{//player craft
			
			// A global switch can make the player immune to collisions; AI craft always crash on
			// contact.
			if(!PlanesManager.CanBeCollided())
				return;
			
			Bum();
			
			this.gameObject.SendMessage("FlashRed",0.5f);
			if(collideParticle != null)
				collideParticle.SetActive(true);
		}
		else
		{//ai craft
			Bum();
		}
	}
	
	public virtual void OnTriggerEnter (Collider collider) {
		
		if(HP <= 0) //already crashed...
			return;
	
		// Only colliders tagged Plane or Parts count; other trigger volumes are passed through.
		if(collider.tag == "Plane" || collider.tag == "Parts"){
			if(playerCraft)
			{//player craft
				
				if(!PlanesManager.CanBeCollided())
					return;
					
				Bum();				
			}
			else
			{//ai craft
				Bum();
			}
		}
	}
	
	public virtual void FixedUpdate () {
		
		UpdateHP();
		this.UpdateStick();
		
		timeToReplenishHPLeft -= Time.fixedDeltaTime;
		
		// Pausing stops movement only; HP, stick easing and the heal countdown still update.
		if(!Settings.pause)
			UpdateFlight ();
	}
	
	public virtual void UpdateStick(){
		// Each step closes fixedDeltaTime*5 of the gap; with a 0.02 s step that is 10%, reaching
		// about 65% of a sudden change within ten steps.
		stick.x = Mathf.Lerp(stick.x, inputstick.x, Time.fixedDeltaTime*5);
		stick.y = Mathf.Lerp(stick.y, inputstick.y, Time.fixedDeltaTime*5);
	}
	
	public virtual void UpdateWings(){
		// The two ailerons deflect in opposite directions, and both rudders turn with stick.x by
		// up to 45 degrees.
		int aileronsMaxAng = 45;
		if(aileronL){
			float ang = stick.x * aileronsMaxAng;
			Vector3 r = aileronL.localEulerAngles;
			r.x = ang;
			aileronL.localEulerAngles = r;
		}
		
		if(aileronR){
			float ang = stick.x * -aileronsMaxAng;
			Vector3 r = aileronR.localEulerAngles;
			r.x = ang;
			aileronR.localEulerAngles = r;
		}
		
		if(rudder){
			float ang = stick.x * aileronsMaxAng;
			Vector3 r = rudder.localEulerAngles;
			r.y = ang;
			rudder.localEulerAngles = r;
		}
		
		if(rudder2){
			float ang = stick.x * aileronsMaxAng;
			Vector3 r = rudder2.localEulerAngles;
			r.y = ang;
			rudder2.localEulerAngles = r;
		}
	}

	public virtual float GetManualSpeed()
	{
		// Easing advances once per call, and SetJoystick, UpdateFlight and GetSpeedPercent can all
		// call it, so its real rate depends on the call count.
		currentManualSpeed = Mathf.Lerp(currentManualSpeed, manualSpeed, Time.fixedDeltaTime * manualSpeedChange);
	    return currentManualSpeed;
	}
	
	public virtual void UpdateFlight () {
		float dotUp = Vector3.Dot(Vector3.up,pPlane.forward);
		// Climbing costs speed scaled by climb, and diving gains it. With climb 5 and dotUp 0.5
		// this gives (1 - 0.2) * throttle = 0.8; with dotUp -0.5 it gives 1.75.
		if(dotUp > 0)
			speedPercent = (1-dotUp*2/climb)*trottle;
		else
			speedPercent = (1-dotUp*1.5f)*trottle;
		
		
		checkPointBoost = Mathf.Lerp (checkPointBoost, checkPointBoostDest, checkPointBoostSpeedChange * Time.deltaTime);
		
		
		actualSpeed = pPlane.forward * speedPercent * maxSpeed * (isFallingDown ? 1 : GetManualSpeed()) * checkPointBoost;
		
		transform.position += actualSpeed * Time.deltaTime;
		
		
		float step = Time.deltaTime * maxTurnSpeed;
		if(playerCraft)
		{//only rotate a bit, if computer commanded, let it wing without restraint
			// A positive local x turn lowers the nose, so adding 1.2 times its upward component
			// pulls a raised nose back toward level.
			dotUp = Vector3.Dot(pPlane.forward,Vector3.up)*1.2f;
			
			pPlane.Rotate((stick.y + dotUp) * step,0,0);
			pPlane.Rotate(0,-stick.x*step,0,Space.World);
			
			// Player bank is set directly to stick.x*50 degrees, not built up over time as with AI
			// craft.
			var ang2 = stick.x*50;
			var v = pPlane.localEulerAngles;
			v.z = ang2;
			pPlane.localEulerAngles = v;
			
		}
		else
		{
			dotUp = Vector3.Dot(pPlane.forward,Vector3.up)*1.2f;
	
			pPlane.Rotate((stick.y + dotUp) * step,0,0,Space.Self);
			pPlane.Rotate(0,-stick.x*step,0,Space.World);
			
			dotUp = Vector3.Dot(pPlane.right,Vector3.up);
			// AI roll accumulates until the right wing's upward component matches stick.x, so bank
			// follows the stick with lag.
			roll += ((stick.x-dotUp)*step)*2;
			
			var ang = roll;
			var v = pPlane.localEulerAngles;
			v.z = ang;
			pPlane.localEulerAngles = v;
		}
		
		UpdateWings();
	}
	
	public virtual void HitByPlayer (Missile missile) {
		// hitByPlayer is cleared at the end of Hit, so only the hit that passes through here can
		// pay score.
		hitByPlayer = true;
		
		Hit(missile);
	}
	
	public virtual void Hit (float dam) {
		HP -= dam;
		
		if(!crashed && hitAudio.Length > 0 && Settings.GetSound()){
			hitAudio[ Random.Range(0, hitAudio.Length) ].Play();
		}
		
		// The else pairs with the inner if: smoke is created on the first drop below half HP, and
		// later hits there restore emission that healing or Respawn zeroed.
		if(HP < maxHP/2 )
		if(!mysmoke){
			mysmoke= (GameObject)Instantiate(Resources.Load(playerCraft? "player_smoke" : "prt_smoke"), pPlane.position, pPlane.rotation);
			mysmoke.transform.parent = pPlane;
			smokeParticle = (ParticleSystem)mysmoke.transform.GetChild(0).particleSystem;
			smokeEmission = smokeParticle.emissionRate;//store this setting
			
			// A second particle system is used only if the smoke prefab's first child has a child
			// of its own.
			if(mysmoke.transform.GetChild(0).childCount > 0){
				smokeParticle2 = (ParticleSystem)mysmoke.transform.GetChild(0).GetChild(0).particleSystem;
				smokeEmission2 = smokeParticle2.emissionRate;//store this setting
			}
		}else{
			smokeParticle.emissionRate = smokeEmission;//put back setting
			
			if(smokeParticle2)
				smokeParticle2.emissionRate = smokeEmission2;
		}
		
		if(playerCraft)
		{
			gameObject.SendMessage("FlashRed",0.5f);
			// Every hit restarts the wait before auto heal.
			timeToReplenishHPLeft = timeToReplenishHP;
		}
		
		if(HP < 1)
		{
			if(hitByPlayer)
			{
				Settings.score += points;
				
				//check achievements
				if(Settings.DestroyPlane(type))
				{
					PlanesManager planeManager2 = (PlanesManager)FindObjectOfType(typeof(PlanesManager));
					planeManager2.DisplayScreen(ScreenType.Achievement);
				}
			}
			
			if(partsPrefab){
				GameObject parts = (GameObject)Instantiate(partsPrefab, pPlane.position, pPlane.rotation);
				parts.SendMessage("SetSpeed", GetCurrentSpeedV());
				
				if(mysmoke)
					parts.SendMessage("SetSmoke", mysmoke);
			}
			// Debris receives the plane's velocity and its smoke before Bum runs.
			Bum();
		}
			
		hitByPlayer = false;
	}
	
	public virtual void Hit ( Missile missile  ) {
		// GameModeSettings.HitByMode turns raw missile damage into the damage for this mode, given
		// this plane's party and the missile's.
		Hit(GameModeSettings.HitByMode(missile.damage, party, missile.party) );
	}
	
	public static bool CanHit ( Missile missile,   GameObject airplane  ) {
		Airplane a = (Airplane)airplane.GetComponent(typeof(Airplane));
		// In Coop and Scout, a player plane is hit only by a missile heading the same way as the
		// plane and not far up through its upward axis. Non-Airplane targets and AI craft are
		// always hittable.
		return a == null ||
			!a.playerCraft || 
				((PlanesManager.instance.specialMissionType != SpecialMissionType.Coop && PlanesManager.instance.specialMissionType != SpecialMissionType.Scout) ||
					(Vector3.Dot(airplane.transform.forward, missile.transform.forward) > 0 && Vector3.Dot(airplane.transform.up, missile.transform.forward) < 0.1f));
	}
	
	public virtual bool EngineAudio ()
	{
		return IsEngineOn();
	}

	public virtual bool GoingDown () {
		// A pitch request above 0.5 is nose down, as in the crash and falling inputs above.
		return inputstick.y > 0.5f;
	}

	public virtual bool IsEngineOn () {
		return !isFallingDown;
	}
}
