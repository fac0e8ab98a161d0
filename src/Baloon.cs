/*
 * Runs a destructible balloon target. While alive, it drifts around its start point and plays an
 * idle animation. Hits reduce HP, and when HP first drops below 1 the balloon awards score, leaves
 * the planes manager, plays alerts and starts its death animation. Afterwards Update sinks and
 * spins it until it falls below y = -5 and is destroyed. Each frame the optional tether lines are
 * stretched from the bones to a fixed ground anchor.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Baloon : Targetable
{
	public int type;
	public int points;

	public float HP;

	public string animName = "baloonG";
	public float animSpeed = 0.2f;

	public Transform gondole;
	public Transform[] bone;
	public bool spawnHelpersWhenDie;

	public Transform lina1p, lina1e, lina2p, lina2e;

	public Animation anim;

	private Vector3 startPos;
	private Vector3 anchorPos;
	private Vector3 offset;
	private float tOffset;
	private float tSpeed;
	private float rSpeed;
	private float dSpeed;
	private bool hitByPlayer;

    public Baloon()
    {
		this.points = 50;
		this.HP = 100;
		this.animName = "baloonG";
		this.animSpeed = 0.2f;
	}

	public virtual void Start () {
		startPos = this.transform.position;

		float rx = UnityEngine.Random.Range(-20.0f, 40.0f);
		Vector3 angles = this.transform.eulerAngles;
		angles.x = rx;
		this.transform.eulerAngles = angles;
		// Integer Range gives each offset component a value from -5 to 4. This offset is the drift
		// amplitude used in Update.
		offset = new Vector3(UnityEngine.Random.Range(-5, 5), UnityEngine.Random.Range(-5, 5), UnityEngine.Random.Range(-5, 5));
		tOffset = UnityEngine.Random.Range(0, 360);
		tSpeed = UnityEngine.Random.Range(0.8f, 1.1f);
		// The ground point where both tether line ends are pinned, 20 units along world X at y =
		// -3.
		anchorPos = this.transform.position + new Vector3(20, 0, 0);
		anchorPos.y = -3;
		
		if(anim){
			// The Animation component must contain clips named animName plus "_idle1" and "_die".
			anim[animName+"_idle1"].speed = animSpeed * UnityEngine.Random.Range(0.7f, 1.2f);
			anim[animName+"_idle1"].time = UnityEngine.Random.Range(0, 1.0f);

			anim[animName+"_die"].speed = 0.8f;
			anim[animName+"_die"].time = 0;

			anim.Play(animName+"_idle1");		
		}
		
		this.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
	}

	public virtual void Evasive()
	{
	}

	public virtual void SetSpawnHelpers()
	{
		spawnHelpersWhenDie = true;
	}

	public virtual void HitByPlayer(Missile missile)
	{
		hitByPlayer = true;
		Hit(missile);
	}


	public virtual void Hit (Missile missile) {	

		// The early return makes the death handling below run only once, even if more hits arrive
		// while the balloon sinks.
		if(HP < 1)
			return;

		HP -=  GameModeSettings.HitByMode(missile.damage, party, missile.party);

		if(HP < 1)
		{
			// hitByPlayer is never cleared, so score is awarded whenever any earlier hit came from
			// the player, even if another party finished the balloon.
			if(hitByPlayer)
			{
				Settings.score += points;
				Settings.DestroyPlane(type);
			}


			if(anim){
				anim[animName+"_die"].time = 0;
				anim.CrossFade(animName+"_die", 1.0f);
			}
			
			// Integer ranges: spin of -20 to 19 degrees per second and sink speed of 10 to 19
			// units per second, both used by Update.
			rSpeed = UnityEngine.Random.Range(-20, 20);	
			dSpeed = UnityEngine.Random.Range(10, 20);
			
			if(spawnHelpersWhenDie && planesManager)
				planesManager.CallWaitingSquad();
			
			if(planesManager)
				planesManager.DeletePlane(this.gameObject);	

			
			// Party 1 plays the ally-down alert. Every other party plays the enemy-down alert.
			if(this.GetParty() == 1){
				GlobalAudio.instance.Play(SOUND_ID.ALERT_2);
				PlanesManager.instance.DisplayScreen(ScreenType.AllyDown);
			}
			else
			{
				GlobalAudio.instance.Play(SOUND_ID.ALERT_1);
				PlanesManager.instance.DisplayScreen(ScreenType.EnemyDown);
			}
				
		}
	}
	
	public virtual void Update () {


		if(Settings.pause)
			return;
		
		if(HP < 1)
		{
				float y = this.transform.position.y - Time.deltaTime * dSpeed;
				Vector3 pos = this.transform.position;
				pos.y = y;
				this.transform.position = pos;

				float r = this.transform.eulerAngles.y + Time.deltaTime * rSpeed;
				Vector3 angles = this.transform.eulerAngles;
				angles.y = r;
				this.transform.eulerAngles = angles;


				if(this.transform.position.y < -5)
					Destroy(this.gameObject);
		}
		else
			this.transform.position = startPos + offset* Mathf.Sin(Time.time * tSpeed + tOffset)*Mathf.Sin(Time.time/3 + tOffset)*Mathf.Sin(Time.time/5 + tOffset);

		if(lina1e)
			lina1e.position = anchorPos;
		if(lina2e)
			lina2e.position = anchorPos;
		
		if(lina1p)
			lina1p.position = bone[0].position;
		if(lina2p)
			lina2p.position = bone[2].position;
		
		if(gondole)
			gondole.eulerAngles = new Vector3(0,0,90);
	}

	/// <summary>
	/// Visibility follows HP rather than the hide flag, so a sinking balloon stops counting as
	/// visible.
	/// </summary>
	public override bool IsVisible()
	{
		return HP > 0;
	}
	
}
