/*
 * Checkpoint sphere used by BombTrigger. It carries a boost value that is passed to the player
 * when the checkpoint is cleared.
 */
using UnityEngine;

[System.Serializable]
public class BombTriggerPathNode : MonoBehaviour {
    public float smallRadius = 25;
    public float bigRadius = 75;
    public float checkPointBoost = 1.1f;

    public virtual void OnDrawGizmosSelected() {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, smallRadius);
        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(transform.position, bigRadius);
    }

    public virtual int IsInRadius(Transform player) {
        float d = Vector3.Distance(player.position, transform.position);
        // Returns 2 within smallRadius, 1 between the two radii and 0 beyond bigRadius. For
        // example, a distance of 50 with the defaults gives 1.
        return d > smallRadius ? (d > bigRadius ? 0 : 1) : 2;
    }
}
