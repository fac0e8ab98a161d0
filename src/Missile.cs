using UnityEngine;

/// <summary>
/// A cannon's shot: flies along its forward at its own speed plus the speed of the plane that fired
/// it, and hits the first collider on its way, or its target once it passes within hitRadius.
/// </summary>
[System.Serializable]
public class Missile : MonoBehaviour {

	public float speed = 500;
	public float damage = 10;
	public float range = 400;
	public float hitRadius = 3;

	public int party = (int)Team.Enemy;

	Vector3 addedSpeed = Vector3.zero;
	GameObject target;
	float travelled;

	public virtual void AddSpeed (Vector3 s) {
		addedSpeed += s;
	}

	public virtual void SetTarget (GameObject t) {
		target = t;
	}

	public virtual void Update () {
		if (Settings.pause)
			return;

		Vector3 velocity = transform.forward * speed + addedSpeed;
		float step = velocity.magnitude * Time.deltaTime;
		Vector3 from = transform.position;
		Vector3 dir = velocity.normalized;

		GameObject hitObject = null;
		float hitDist = step;
		RaycastHit hit;
		if (Physics.Raycast(from, dir, out hit, step)) {
			hitObject = hit.collider.gameObject;
			hitDist = hit.distance;
		}

		// The target counts as reached where this step's path passes within hitRadius of it.
		if (target) {
			float along = Mathf.Clamp(Vector3.Dot(target.transform.position - from, dir), 0, step);
			if (along <= hitDist && (from + dir * along - target.transform.position).sqrMagnitude <= hitRadius * hitRadius)
				hitObject = target;
		}

		if (hitObject && Airplane.CanHit(this, hitObject)) {
			Debug.Log("Hit: " + hitObject.name);
			// Shots of the player's party score for the player.
			hitObject.SendMessage(party == (int)Team.Ally ? "HitByPlayer" : "Hit", this, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
			return;
		}

		transform.position = from + dir * step;
		travelled += step;
		if (travelled >= range)
			Destroy(gameObject);
	}
}
