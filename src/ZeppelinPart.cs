/*
 * A damageable zeppelin piece. Start adds a child marker at the collider's bounds centre carrying
 * a HitCollider that points back to this part; the zeppelin uses it as an aim point. Hits subtract
 * mode-adjusted damage. The hit that brings HP to zero or below spawns the explosion, notifies the
 * zeppelin and destroys the part.
 */
using UnityEngine;

[System.Serializable]
public class ZeppelinPart : Targetable {
	public float HP = 500;
	public GameObject explosion;
	public Zeppelin zeppelin;
	public GameObject centerGO;

	public override void Start () {
			centerGO = new GameObject();
			centerGO.transform.parent = transform;
			centerGO.transform.position = collider.bounds.center;
			centerGO.name = gameObject.name + "_center";
			HitCollider hitCollider = centerGO.AddComponent<HitCollider>();
			hitCollider.pParent = gameObject;
	}

	public override void HitByPlayer(Missile missile) {
		Hit(missile);
	}

	public override void Hit(Missile missile) {
		if (HP<=0) return;
		HP -= GameModeSettings.HitByMode(missile.damage,party,missile.party);
		if (HP<=0) {
			if (explosion) Instantiate(explosion, transform.position, transform.rotation);
			zeppelin.PartDestroyed(this);
			Destroy(gameObject);
		}

	}

	public override void Evasive() {
	}

}
