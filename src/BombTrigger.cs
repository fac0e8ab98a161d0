/*
 * Runs a checkpoint bomb run. The player must pass inside the inner radius of each path node in
 * order, and finishing the sequence swaps fabryka for fabryka_dead, releases preset enemy planes
 * and advances the BombTriggerManager. Update first moves the player along the path, then
 * ShowArrows toggles the guide arrows and the target marker once every listed balloon is down.
 * nodePlayer is the index of the next node to pass; it resets to 0 after completion, or when the
 * player leaves the outer radius of the node just passed.
 */
using UnityEngine;

[System.Serializable]
public class BombTrigger : MonoBehaviour {
    public BombTriggerPathNode[] path;

    public GameObject[] destroyToActivate;

    public GameObject arrows;

    private Transform player;
    private Airplane playerAirplane;
    private int nodePlayer = 0;
    private bool ready = false;
    private Transform _transform;
    private Transform nodeTransform;

    public virtual void Start() {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        playerAirplane = player.GetComponent("Airplane") as Airplane;
        _transform = transform;
        if (path.Length > 0) nodeTransform = path[0].transform;
        targetable = GetComponent(typeof(Targetable)) as Targetable;
        if (targetable) targetable.SetQuest(true);
    }

    public virtual void UpdatePlayerOnPath() {
        if (path.Length == 0) return;

        // Only a result of 2 (inside smallRadius) counts as passing the node. When it does, the
        // node's boost value is handed to the player airplane.
        int inRad = path[nodePlayer].IsInRadius(player);
        if (inRad == 2) {
            playerAirplane.checkPointBoostDest = path[nodePlayer].checkPointBoost; //Dirty, ale git na GPS, i nie trzeba sprawdzać enumów
            nodePlayer += 1;
        }

        // After the last node, Attack runs once and the sequence starts again from node 0.
        if (nodePlayer >= path.Length) {
            Attack();
            nodePlayer = 0;
            playerAirplane.checkPointBoostDest = 1f; //Dirty - patrz wyżej
        }
        else if( (nodePlayer > 0) && (path[nodePlayer - 1].IsInRadius(player) == 0) ){ //Gdy gracz wleci i wyleci
            // This runs when the player passed a node but then flew beyond the bigRadius of that
            // node before reaching the next one. Progress and boost are reset.
            nodePlayer = 0;
            playerAirplane.checkPointBoostDest = 1f;
        }
    }

    public virtual void Update() {
        UpdatePlayerOnPath();
        ShowArrows();
    }

    public virtual void ShowArrows() {
        if (arrows == null || path.Length == 0) return;
        Vector3 d1 = _transform.position;
        d1.y = 0;
        Vector3 d2 = nodeTransform.position;
        d2.y = 0;
        Vector3 d3 = player.position;
        d3.y = 0;

        if(!ready) {
            ready = IsReady();
            if(ready) PlanesManager.instance.DisplayMessage("Fly through the path to deploy a bomb");
        }

        // The arrows show once the trigger is ready, and also while a run is already in progress.
        bool show = ready || (nodePlayer > 0);
        arrows.SetActive(show);
        if (targetable) targetable.hide = !show;
    }

    public GameObject fabryka;
    public GameObject fabryka_dead;
    private Targetable targetable;

    public GameObject[] planesToSpawn;
    public virtual void Attack() {
        fabryka.SetActive(false);
        fabryka_dead.SetActive(true);

        PlanesManager manager = FindObjectOfType(typeof(PlanesManager)) as PlanesManager;

        foreach (var o in planesToSpawn) {
            // Each plane is detached from its parent, linked to the PlanesManager and registered
            // before it is switched on.
            o.transform.parent = null;
            (o.GetComponent(typeof(AIPilot)) as AIPilot).SetManager(manager);
            manager.AddPlane(o.GetComponent(typeof(AIPilot)) as AIPilot);
            o.SetActive(true);
        }

        PlanesManager.instance.DisplayMessage("Target destroyed");

        // Destroy takes effect at the end of the frame, so the manager call below still runs.
        Destroy(gameObject);

        (FindObjectOfType(typeof(BombTriggerManager)) as BombTriggerManager).NextTrigger();
    }

    /// <summary>
    /// Ready only when every non-null entry has a Baloon with HP at or below 0. A non-null object
    /// without a Baloon blocks readiness. Destroyed entries compare equal to null and count as
    /// done, and an empty array is ready at once.
    /// </summary>
    public virtual bool IsReady() {
        foreach(var o in destroyToActivate) {
            if(o != null) {
                Baloon item = o.GetComponent(typeof(Baloon)) as Baloon;
                if(item) {
                    if (item.HP > 0) return false;
                }
                else return false;
            }
        }
        return true;
    }

}
