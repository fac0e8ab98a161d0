/*
 * Holds the waypoint list used by AirplaneFollowPath and draws it in the editor as a closed loop.
 */
using UnityEngine;

[System.Serializable]
public class FollowPath : MonoBehaviour
{
	public Transform[] path;

    public virtual void OnDrawGizmos() {
        if (path.Length == 0) return;
        for (int i = 1; i < path.Length; i++) Gizmos.DrawLine(path[i - 1].position, path[i].position);
        // This closing segment matches the wraparound from the last node to the first.
        Gizmos.DrawLine(path[0].position, path[path.Length - 1].position);
    }
}
