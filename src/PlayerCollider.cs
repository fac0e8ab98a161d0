/*
 * Trigger on the player's plane: touching anything tagged Plane, Ground or Parts, or a
 * Player-tagged object other than its own airplane, logs the position and, when PlanesManager
 * allows collisions, hits that airplane for 1000.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCollider:MonoBehaviour
{
	public Airplane airplane;
	
	public virtual void Start ()
	{
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Plane" || other.gameObject.tag == "Ground" || other.gameObject.tag == "Parts" || (other.gameObject.tag == "Player" && other.gameObject != airplane.gameObject)) {
			Debug.Log("Plane collision at " + transform.position);
			if (PlanesManager.CanBeCollided())
				airplane.Hit(1000);
		}
	}
}
