/*
 * A moving target built from ZeppelinParts. Awake links each part back to this object and sets the
 * static instance. Party and quest settings are pushed to every part, and each physics step moves
 * the zeppelin forward at speed. When a part reports its destruction, its slot is cleared. Once no
 * parts remain, the zeppelin explodes and, after partDelay, spawns debris and destroys itself.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public class Zeppelin : Targetable {
	public float speed = 5.0f;
	public ZeppelinPart[] partsToDestroy;
	public GameObject explosion;
	public Collider collid;
	public GameObject parts;
	public float partDelay = 1.0f;
	private bool destroyed;
	static public Zeppelin instance;

	public override void Awake () {
		for (int i=0; i<partsToDestroy.Length; i++) partsToDestroy[i].zeppelin = this;
		instance = this;
	}

	public override void SetParty(int p) {
		party = p;
		for (int i=0; i<partsToDestroy.Length; i++) partsToDestroy[i].SetParty(p);
	}

	public override void SetQuest(bool q) {
		quest = q;
		for (int i=0; i<partsToDestroy.Length; i++) partsToDestroy[i].SetQuest(q);
	}

	public override void FixedUpdate () {
		transform.Translate(Vector3.forward * speed * Time.fixedDeltaTime);
	}

	public virtual void PartDestroyed(ZeppelinPart part) {
		// Once destroyed, any later part reports are ignored.
		if (destroyed) return;
		bool throwPart=true;
		// throwPart stays true only if the reported part was the last non-null slot: with slots A,
		// null, B and A reported, it is false.
		for (int i=0; i<partsToDestroy.Length; i++) {
			if (partsToDestroy[i] != null) {
				if (partsToDestroy[i] == part) partsToDestroy[i] = null;
				else throwPart=false;
			}
		}

		if (throwPart) {
			destroyed = true;
			if (explosion) Instantiate(explosion, transform.position, transform.rotation);
			StartCoroutine(SpawnParts());
		}
	}

	public virtual IEnumerator SpawnParts() {
			yield return new WaitForSeconds(partDelay);
			if (parts) Instantiate(parts, transform.position, transform.rotation);
			Destroy(gameObject);
	}

	public override void Evasive() {
	}

	public override int GetPartsLeft() {
		int n = 0;
		for (int i=0; i<partsToDestroy.Length;i++) {
			if (partsToDestroy[i] != null) n++;
		}
		return n;
	}

	public override GameObject GetRandomTargetable() {
		// Tries a random slot first; if that slot is cleared, falls back to the first remaining
		// part, and returns null when none remain.
		ZeppelinPart p = partsToDestroy[Random.Range(0, partsToDestroy.Length)];
		if (p != null) return p.centerGO;

		for (int i=0; i<partsToDestroy.Length;i++) {
			if (partsToDestroy[i] != null) return partsToDestroy[i].centerGO;
		}
		return null;

	}

	public override float GetSqrDistance ( Vector3 pos ) {
		// Measures to the collider's bounding box, giving zero for positions inside it.
		if (!collid) return base.GetSqrDistance(pos);
		return collid.bounds.SqrDistance(pos);
	}
}
