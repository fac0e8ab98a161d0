/*
 * Steers an Airplane around a looping list of waypoints by turning the offset to the current
 * waypoint into joystick input every frame. Start picks the waypoint list and the first target.
 * Update runs CalculateTurn and then SetJoystick. CalculateTurn calls the overridable
 * CalculateDiff to split the offset into horizontal and vertical parts, which are kept in
 * protected fields so subclasses can reshape them.
 */
using UnityEngine;

[System.Serializable]
public class AirplaneFollowPath : MonoBehaviour {
    public FollowPath followPath;
    public int currentNode = 0;
    private float distanceToAcceptNode = 100;
    public Airplane airplane;
    private Transform destination;
    private readonly float smoothMultiplier = 0.1f;
    protected float horizontalTurn;
    protected float verticalTurn;
    protected Vector3 horizontalDiff = Vector3.forward;
    protected Vector3 verticalDiff = Vector3.zero;
    protected Vector3 positionDiff = Vector3.zero;

    public virtual void Start() {
        if (followPath == null) followPath = FindObjectOfType(typeof(FollowPath)) as FollowPath;
        // With no FollowPath or an empty path there is nothing to steer toward, so the component
        // removes itself.
        if (followPath == null || followPath.path.Length == 0) { Destroy(this); return; }
        currentNode %= followPath.path.Length;
        destination = followPath.path[currentNode];
    }

    public virtual void Update() {
        if (!destination) return;
        CalculateTurn();
        SetJoystick();
    }

    public virtual void CalculateTurn() {
        positionDiff = destination.position - transform.position;

        // The waypoint counts as reached within 100 units. The modulo wraps back to node 0 after
        // the last node, so the path loops.
        if (positionDiff.magnitude < distanceToAcceptNode) {
            currentNode = (currentNode + 1) % followPath.path.Length;
            destination = followPath.path[currentNode];
        }

        CalculateDiff();

        // Example: a target due right of a level plane gives a dot product of 1, so horizontalTurn
        // is -1 and the joystick x becomes -0.1.
        horizontalTurn = -Vector3.Dot(horizontalDiff.normalized, transform.right);
        verticalTurn = -Vector3.Dot(verticalDiff.normalized, transform.up);
    }

    public virtual void SetJoystick() {
        airplane.SetJoystick((new Vector3(horizontalTurn, verticalTurn) * smoothMultiplier));
    }

    public virtual void CalculateDiff() {
        horizontalDiff = positionDiff;
        horizontalDiff.y = 0;
        verticalDiff = positionDiff;
        verticalDiff.x = 0;
    }
}
