/*
 * Makes the path-following plane weave by swinging its horizontal aim direction back and forth
 * about the world up axis.
 */
using UnityEngine;

[System.Serializable]
public class AirplaneFollowPathBoyance : AirplaneFollowPath {
    public float rotationAmplitude = 10;
    public float rotationSpeed = 1;
    private float rotationProgress;

    public override void CalculateDiff() {
        base.CalculateDiff();

        rotationProgress += Time.deltaTime;

        // The angle swings between -rotationAmplitude and +rotationAmplitude degrees, with a
        // period of 2π/rotationSpeed seconds.
        horizontalDiff = Quaternion.AngleAxis(rotationAmplitude * Mathf.Sin(rotationSpeed * rotationProgress), Vector3.up) * horizontalDiff;
    }
}
