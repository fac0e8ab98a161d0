/*
 * Runs a sequence of DistanceTriggers and enables only the one at currIndex. Each ScoutPoint calls
 * NextTrigger when reached, and IsCompleted reports when all of them have been passed.
 */
using UnityEngine;

[System.Serializable]
public class ScoutManager : MonoBehaviour {
    public DistanceTrigger[] triggers;

    public int currIndex = 0;

    public virtual void Start() { Activate(); }

    public virtual void Activate() {
        for(int i = 0; i < triggers.Length; i++) if(triggers[i] != null) triggers[i].gameObject.SetActive(i == currIndex);
    }

    public virtual bool IsCompleted() {
        return currIndex >= triggers.Length;
    }

    public virtual void NextTrigger() {
        currIndex += 1;
        Activate();
    }
}
