/*
 * At start, rotates this object by a random angle about axis, but only when no special mission is
 * active.
 */
using UnityEngine;

[System.Serializable]
public class RotateRandomlyWhenSpecialMission : MonoBehaviour {
    public Vector3 axis;

    public virtual void Start() {
        if(PlanesManager.instance.specialMissionType == SpecialMissionType.None)
            transform.Rotate(axis, Random.Range(0f, 360f));
    }
}
