/*
 * Base component that calls Trigger once when the player comes within distance of this object (500
 * by default) and then removes itself. Subclasses override Trigger.
 */
using UnityEngine;

[System.Serializable]
public class DistanceTrigger : MonoBehaviour {
    public float distance;

    private Transform player;

    public DistanceTrigger() {
        distance = 500;
    }

    public virtual void Start() {
        player = GameObject.FindWithTag("Player").transform;
    }

    public virtual void Update() {
        if (Vector3.Distance(player.position, transform.position) < distance) {
            Trigger();
            Destroy(this);
        }
    }

    public virtual void Trigger() {}

    public virtual void OnDrawGizmos() {
        Gizmos.DrawWireSphere(transform.position, distance);
    }
}
