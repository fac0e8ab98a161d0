/*
 * Scout checkpoint. The base trigger spawns its planes, then it advances the ScoutManager to the
 * next point and shows a message.
 */
using UnityEngine;

[System.Serializable]
public class ScoutPoint : SpawnPlanesDistanceTrigger {
    public ScoutManager manager;

    public override void Start() {
        base.Start();
        manager = FindObjectOfType(typeof(ScoutManager)) as ScoutManager;
    }

    public override void Trigger() {
        base.Trigger();

        manager.NextTrigger();

        ShowMessage();
    }

    public virtual void ShowMessage() {
        // The message mentions enemies whenever the planes array has entries, even if some of
        // those entries are null.
        if(planes.Length == 0)
            PlanesManager.instance.DisplayMessage("Target aquired. New mission target");
        else
            PlanesManager.instance.DisplayMessage("Target aquired. New mission target. Enemy spotted!");
    }
}
