/*
 * Fires missile prefabs from the barrel in one of two ways: under player control with a limited
 * magazine and a timed reload, or on its own at pTarget when the target is close and almost
 * straight ahead. Update counts down the shot delay and the reload cooldown on unpaused frames.
 * Shoot spawns the missile and gives it the party, the carrying airplane's velocity and the
 * target, then adds muzzle flashes and gun animations. IsShooting and IsReloading read touches
 * through AttackIcon and ReloadIcon, or the mouse buttons, and the audio helpers combine them with
 * the ammo state.
 */
using UnityEngine;

[System.Serializable]
public class Cannon : MonoBehaviour {
	
	public GameObject missile;
	
	public float shootDelay = 0.8f;
	
	/// <summary>
	/// This is a cosine. At 0.99 the target may be up to about 8 degrees off the barrel's forward
	/// direction.
	/// </summary>
	public float fireAngleDot = 0.99f;
	public float shootDist = 100.0f;
	
	public Transform barrel;
	
	public Transform pFire1;
	public Transform pFire2;
	
	public GameObject[] pAnimatedGun;
	
	public Airplane airplane;
	
	public bool shootAtTarget;
	
	public GameObject pTarget;
	
	float timeToShoot;
	
	AudioSource audios;
	
	GameObject firePrefab;
	
	public bool isControlledByPlayer = false;
	
	public int maxAmmo = 60;
	public int ammo;
	
	public readonly float reloadTime = 1.5f;
	public float reloadTimeLeft;
	
	bool autoreload;
	
	float reloadCooldown = 3f;
	float reloadCooldownLeft;
	
	float timePaused;
	
	bool mouseInput;
	
	public int party = 1;
	
	// Use this for initialization
	public virtual void Start () {
		
		audios = (AudioSource)GetComponent(typeof(AudioSource));
		
		shootDist = Mathf.Min(200, shootDist);
		// The distance is capped at 200 and then squared once here, so 100 becomes 10000 and
		// Update can compare it with sqrMagnitude without taking a square root.
		shootDist *= shootDist;
		
		firePrefab = (GameObject)Resources.Load ("muzzle");
		
		timeToShoot = 0;
		
		ammo = maxAmmo;
		reloadTimeLeft = reloadTime;
		
		// Mouse buttons count as input only when not running on iPhone or Android.
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			mouseInput = true;
	}
	
	public virtual float GetAmmoPercent ()
	{
		// Gives the fraction of the magazine left, so 15 of 60 gives 0.25; multiplying by 1f
		// avoids integer division.
		return 1f * ammo / maxAmmo;
	}
	
	public virtual void Shoot ()
	{
		// The barrel is pointed at the target only while the missile spawns, then turned back, so
		// the visible aim does not change.
		Quaternion q = barrel.rotation;
		
		if (shootAtTarget)
		{
			barrel.LookAt(pTarget.transform.position);
		}
		
		GameObject m = (GameObject)Instantiate(missile, barrel.position, barrel.rotation);
		
		if (shootAtTarget)
		{
			barrel.rotation = q;
		}
		
		Missile ms = (Missile) m.GetComponent(typeof(Missile));
		ms.party = party;

		if (airplane)
		{
			Vector3 speed = airplane.GetCurrentSpeedV();
			ms.AddSpeed (speed);
		}
		
		if (pTarget)
		{
			m.SendMessage ("SetTarget", pTarget);
			
			ms.SetTarget (pTarget);
		}
		
		GameObject fire;
		
		if (pFire1)
		{
			fire = (GameObject)Instantiate(firePrefab, pFire1.position, pFire1.rotation);
			fire.transform.parent = transform;
		}
		
		if (pFire2)
		{
			fire = (GameObject)Instantiate(firePrefab, pFire2.position, pFire2.rotation);
			fire.transform.parent = transform;
		}
		
		if (pAnimatedGun.Length > 0)
		{
			for (int i = 0; i < pAnimatedGun.Length; i++)
				pAnimatedGun[i].animation.Play ();
		}
	}
	
	public virtual void SetTarget (GameObject t)
	{
		pTarget = t;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (!Settings.pause)
		{
			
			timeToShoot-=Time.deltaTime;
			reloadCooldownLeft -= Time.deltaTime;
			
			if (isControlledByPlayer)
			{
				// A reload runs after the magazine empties, or while the player holds reload on a
				// partial magazine once the cooldown is over. After 1.5 seconds it refills the
				// magazine and starts the 3-second cooldown again.
				if (autoreload || ((IsReloading() && ammo < maxAmmo) && reloadCooldownLeft <= 0))
				{
					reloadTimeLeft -= Time.deltaTime;
					
					if (reloadTimeLeft <= 0)
					{
						ammo = maxAmmo;
						reloadTimeLeft = reloadTime;
						autoreload = false;
						reloadCooldownLeft = reloadCooldown;
					}
				}
				else
				{
					// Letting go of a manual reload early throws away its progress.
					if (!autoreload)
						reloadTimeLeft = reloadTime;
					if (timeToShoot <= 0 && IsShooting () && ammo > 0)
					{
						ammo--;
						
						Shoot();
						
						timeToShoot = shootDelay;
						
						// Firing the last round starts a reload without further input.
						if (ammo <= 0) autoreload = true;
					}
				}
			}
			else
			{
				// Automatic fire needs the delay to have run out, the target to be within
				// shootDist and the angle test to pass. The target is told Evasive first, and no
				// error follows if nothing on it handles that message.
				if (timeToShoot <= 0 && pTarget && (barrel.position - pTarget.transform.position).sqrMagnitude < shootDist && Vector3.Dot(Vector3.Normalize(pTarget.transform.position - barrel.position), barrel.forward) > fireAngleDot)
				{
					pTarget.SendMessage("Evasive", SendMessageOptions.DontRequireReceiver);
					
					Shoot();
					
					timeToShoot = shootDelay;
				}
			}
		}
	}
	
	public virtual bool IsReloadingAudio ()
	{
		return isControlledByPlayer && (autoreload || (ammo < maxAmmo && IsReloading()));
	}
	
	public virtual bool IsShootingAudio ()
	{
		return isControlledByPlayer && ammo > 0 && IsShooting() && !IsReloading ();
	}
	
	public virtual bool IsReloading ()
	{
		foreach (Touch t in Input.touches)
			if (ReloadIcon.ValidateTouch(t) && !ReloadIcon.ThrottleTouched(t.position))
				return true;
		
		// The right mouse button counts as reload unless the cursor is over the throttle area.
		return mouseInput && Input.GetMouseButton(1) && !ReloadIcon.ThrottleTouched(Input.mousePosition);
	}
	
	public virtual bool IsShooting ()
	{
		foreach (Touch t in Input.touches)
			if (AttackIcon.ValidateTouch(t) && !ReloadIcon.ThrottleTouched(t.position))
				return true;
		
		return mouseInput && Input.GetMouseButton(0);
	}
}
