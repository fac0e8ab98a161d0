/*
 * Describes one enemy squadron and drives its lifecycle through SquadronePhase. Init records the
 * start time. Idle is polled to spawn a wave after delay, then checks every 2 seconds whether all
 * its planes are gone. Spawn loads the prefab from Resources and sets up each plane. For finite
 * squadrons numWaves counts the waves left; for infinite ones it counts up as a wave index, and
 * numberOfPlanesPerWave sets the size of each wave.
 */
using UnityEngine;

[System.Serializable]
public class SquadronClass
{
    public bool hide;
    public bool destroy;
    public bool protect;
    public bool randomRot;
    public int num = 1;
    public int numWaves = 1;
    public float delay;
    public string prefabName;
    public Vector3 pos;
    public Vector3 spread;
    public float randomPos;
    public float angle;
    public int party = 2;
    public bool spawnHelpersWhenDie = false;

    public GameObject[] plane;
    public SquadronePhase state = SquadronePhase.NotSpawned;

    public int count;

    private PlanesManager manager;

    private float time;

    public bool infinite;
    public AnimationCurve numberOfPlanesPerWave;

    public virtual void Init(PlanesManager m) {
        manager = m;
        time = Time.time;
        // A hidden squadron is marked Destroyed straight away and never spawns.
        if(hide)
            state = SquadronePhase.Destroyed;
        else {
            Settings.pause = false;
            // Infinite squadrons start at wave 0 and count up.
            if (infinite) numWaves = 0;
        }
    }

    public virtual void Idle() {
        switch(state) {
            case SquadronePhase.NotSpawned:
                // The first wave waits delay seconds after Init. Each later wave waits delay after
                // the check that found the previous wave cleared, because time is reset at every
                // check.
                if(time + delay <= Time.time) {
                    if(infinite)
                        numWaves += 1;
                    else 
                        numWaves -= 1;
                    Spawn();
                    state = SquadronePhase.Spawned;
                    time = Time.time;
                }
                break;
            case SquadronePhase.Spawned:
                if(time + 2 <= Time.time) {
                    time = Time.time;
                    count = 0;
                    // Destroyed planes compare equal to null in Unity, so count ends up as the
                    // number still alive.
                    for(int i = 0; i < plane.Length; i++) {
                        if(plane[i])
                            count++;
                    }
                    if(count > 0)
                        return;
                    // Finite example: numWaves 3 spawns three waves and reaches 0, which leads to
                    // Destroyed. For infinite squadrons numWaves only grows, so they never reach
                    // Destroyed.
                    if(numWaves > 0)
                        state = SquadronePhase.NotSpawned;
                    else
                        state = SquadronePhase.Destroyed;
                }
                break;
        }
    }

    public virtual Vector3 GetPos(int i) {
        float r1 = 0, r2 = 0, r3 = 0;
        if(randomPos > 0) {
            r1 = Random.Range(-randomPos, randomPos);
            r2 = Random.Range(-randomPos, randomPos);
            r3 = Random.Range(-randomPos, randomPos);
        }
        // Plane i sits at pos plus i times spread, plus a random offset of up to ±randomPos on
        // each axis. For example, pos (0,100,0), spread (10,0,0) and i 2 give (20,100,0) before
        // the offset.
        return (pos + spread * i + new Vector3(r1, r2, r3));
    }

    public virtual int GetPlanesCount() {
        switch(state) {
            case SquadronePhase.Waiting:
                count = 0;
                for(int i = 0; i < plane.Length; i++)
                    if(plane[i])
                        count++;
                return count;
            default:
                // Estimates the planes still to come: count from the last check plus num for each
                // remaining wave. For example, count 2, num 3 and numWaves 1 give 5.
                return count + num * numWaves;
        }
    }

    public virtual void Spawn() {
        if(infinite)
            num = (int)numberOfPlanesPerWave.Evaluate(numWaves);
        plane = new GameObject[num];
        count = num;
        Object prefab = Resources.Load("Enemies/" + prefabName);
        // A missing prefab is only logged. The array keeps num null slots, so the next check in
        // Idle counts zero planes.
        if(!prefab) Debug.Log("ERROR squadron plane name:" + prefabName);
        else {
            for(int i = 0; i < num; i++) {
                plane[i] = Object.Instantiate(prefab, GetPos(i), Quaternion.identity) as GameObject;
                plane[i].tag = "Plane";
                if(randomRot) {
                    int rot = Random.Range(0, 360);
                    Vector3 Vector3Obj;
                    Vector3Obj = plane[i].transform.eulerAngles;
                    Vector3Obj.y = rot;
                    plane[i].transform.eulerAngles = Vector3Obj;
                }
                else {
                    float angleC = angle;
                    Vector3 Vector3Obj;
                    Vector3Obj = plane[i].transform.eulerAngles;
                    Vector3Obj.y = angleC;
                    plane[i].transform.eulerAngles = Vector3Obj;
                }
                plane[i].BroadcastMessage("SetParty", party);
                plane[i].SendMessage("SetManager", manager);
                // Only the squadron set to call help passes that on; planes without a receiver
                // ignore it.
                if(spawnHelpersWhenDie)
                    plane[i].SendMessage("SetSpawnHelpers", SendMessageOptions.DontRequireReceiver);

                Targetable targetable = plane[i].GetComponent(typeof(Targetable)) as Targetable;
                targetable.SetParty(party);
                targetable.SetManager(manager);

                // The quest marker is set only when radar stars are shown and the squadron is
                // flagged destroy or protect. It is true when that flag matches the mission type.
                if(!manager.hideRadarStars)
                    if(destroy || protect)
                        targetable.SetQuest((manager.missionType == MissionType.Protect && protect) || (manager.missionType == MissionType.Eliminate && destroy));
            }
        }
    }
}
