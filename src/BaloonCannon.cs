/*
 * Runs a destructible object with 150 HP that loses mode-scaled damage per hit and, once HP
 * reaches zero or below, spawns an optional explosion and destroys itself.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BaloonCannon : Targetable
{
	public float HP;
	public GameObject explosion;

    public BaloonCannon()
    {
        this.HP = 150f;
    }

    public virtual void HitByPlayer(Missile missile)
    {
        Hit(missile);
    }

    public virtual void Hit(Missile missile)
    {
        // Unity's Destroy is deferred to the end of the frame, so this guard stops a second
        // explosion from extra hits in that frame.
        if (HP <= 0.0f) return;

        HP -= GameModeSettings.HitByMode(missile.damage, party, missile.party);

        if (HP <= 0.0f)
        {
            if (explosion) UnityEngine.Object.Instantiate(explosion, this.transform.position, this.transform.rotation);
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

}
