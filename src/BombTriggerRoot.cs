/*
 * Holds the BombTrigger that BombTriggerManager switches on and off.
 */
using UnityEngine;

[System.Serializable]
public class BombTriggerRoot : MonoBehaviour {
    public BombTrigger bombTrigger;
}
