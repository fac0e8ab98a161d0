/*
 * Instantiates a copy of each BombTriggerRoot prefab at start and keeps only the BombTrigger at
 * currIndex active. NextTrigger moves on to the next one.
 */
using UnityEngine;

[System.Serializable]
public class BombTriggerManager : MonoBehaviour {
    public BombTriggerRoot[] triggers;

    public int currIndex = 0;

    public virtual void Start() {
        for (int i = 0; i < triggers.Length; i++) triggers[i] = Instantiate(triggers[i]) as BombTriggerRoot;
        Activate();
    }

    public virtual void Activate() {
        for (int i = 0; i < triggers.Length; i++) if (triggers[i].bombTrigger != null) triggers[i].bombTrigger.gameObject.SetActive(i == currIndex);
    }

    public virtual bool IsCompleted() {
        // This is true once NextTrigger has moved past the last trigger, at which point Activate
        // enables none of them.
        return currIndex >= triggers.Length;
    }

    public virtual void NextTrigger() {
        currIndex += 1;
        Activate();
    }
}
