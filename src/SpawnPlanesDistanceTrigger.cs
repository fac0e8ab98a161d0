/*
 * When the player gets close, each preset plane is detached from its parent, linked to and
 * registered with the PlanesManager, and then activated.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPlanesDistanceTrigger : DistanceTrigger {
    public GameObject[] planes;

    public override void Trigger() {
        PlanesManager manager = FindObjectOfType(typeof(PlanesManager)) as PlanesManager;

        foreach(var o in planes) {
            if(o == null) //hack, dla brakujących samolotów
                continue;
            o.transform.parent = null;
            (o.GetComponent(typeof(AIPilot)) as AIPilot).SetManager(manager);
            manager.AddPlane(o.GetComponent(typeof(AIPilot)) as AIPilot);
            o.SetActive(true);
        }
    }
}
