/*
 * Provides the base for anything planes can target, holding a party (default 2), a quest flag, a
 * manager reference and a hide flag. Subclasses override the empty hit and lifecycle hooks.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Targetable : MonoBehaviour
{
	protected int party;
	protected bool quest;
	public bool hide, special;
	protected PlanesManager planesManager;

	public Targetable()
	{
		party = 2;
    }

	public virtual void SetParty(int p){party = p;}
	public virtual int GetParty(){return party;}

	public virtual void SetQuest(bool q){quest = q;}
	public virtual bool GetQuest(){return quest;}


    public virtual void SetManager( PlanesManager s ){planesManager = s;}

	public virtual bool IsVisible(){return !hide;}

	public virtual GameObject GetRandomTargetable(){ return this.gameObject; }

	/// <summary>
	/// AIPilot.CheckCollision measures obstacle distance through this method, so an override
	/// changes when avoidance starts and stops.
	/// </summary>
	public virtual float GetSqrDistance( Vector3 pos ) { return Vector3.SqrMagnitude( pos - this.transform.position ); }

	public virtual void Awake(){}
	public virtual void Start(){}
	public virtual void FixedUpdate(){}
	public virtual void Evasive(){}
	/// <summary>
	/// Returns 0 unless a subclass overrides it.
	/// </summary>
	public virtual int GetPartsLeft(){ return 0; }
	public virtual void HitByPlayer(Missile missile){}
	public virtual void Hit(Missile missile){}
}
