/*
 * Aims a turret from player input: tilt or an on-screen joystick on mobile, and the Horizontal and
 * Vertical axes elsewhere. The stick drives an aim angle clamped to the configured ranges. The
 * head follows that angle immediately, while the horizontal and vertical gun parts follow a
 * smoothed copy that catches up at rate gunSmooth.
 */
using UnityEngine;

[System.Serializable]
public class CannonRotation : MonoBehaviour {
    public Transform horizontal, vertical, head;
    public Vector2 horizontalRange;
    public Vector2 verticalRange;
    /// <summary>
    /// Degrees per second at full stick: x is yaw and y is pitch.
    /// </summary>
    private Vector2 angleSpeed = new Vector2(120, 90);
    private Vector2 currentAngle = new Vector2(180, 0);
    private Vector2 currentAngleGun = new Vector2(180, 0);
    private Vector2 stick = Vector2.zero;
    public MyJoystick joystick;

    readonly float joystickDump = 2;
    private float horizontalMultiplier = 0.5f;
    public virtual void Update() {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
            if (!Settings.joystick) {
                stick.x = Mathf.Clamp(-Input.acceleration.x * Settings.accSensitivity * horizontalMultiplier, -1, 1);
                // acc0 is the resting tilt treated as neutral, so holding the device at
                // acceleration.y of -0.7 gives zero pitch.
                stick.y = Mathf.Clamp((Input.acceleration.y - acc0) * Settings.accSensitivity, -1, 1);
            }
            else {
                Vector2 newStick = new Vector2(
                    transFunction(joystick.axis.x),
                    transFunction(Settings.joystickInverted ? +joystick.axis.y : -joystick.axis.y));
                // The joystick value is eased toward the new reading at rate joystickDump, which
                // softens sudden jumps.
                stick = Vector2.Lerp(stick, newStick, Time.deltaTime * joystickDump);
            }
        }
        else {
            stick.x = -Input.GetAxis("Horizontal") * 0.6f;
            stick.y = -Input.GetAxis("Vertical");
        }

        currentAngle += new Vector2(-stick.x * angleSpeed.x, stick.y * angleSpeed.y) * Time.deltaTime;
        // horizontalRange and verticalRange each hold (min, max) in degrees.
        currentAngle.x = Mathf.Clamp(currentAngle.x, horizontalRange.x, horizontalRange.y);
        currentAngle.y = Mathf.Clamp(currentAngle.y, verticalRange.x, verticalRange.y);
        currentAngleGun = Vector2.Lerp(currentAngleGun, currentAngle, gunSmooth * Time.deltaTime);
        head.localRotation = Quaternion.AngleAxis(currentAngle.x, Vector3.up) * Quaternion.AngleAxis(currentAngle.y, Vector3.right);
        horizontal.localRotation = Quaternion.AngleAxis(currentAngleGun.x, Vector3.up);
        vertical.localRotation = Quaternion.AngleAxis(currentAngleGun.y, Vector3.right);
        return;
    }

    float acc0 = -0.7f;
    float gunSmooth = 10;

    public virtual float transFunction(float val) {
        // Scales the input by a sensitivity factor between 0.5 and 1.5 and clamps it, then squares
        // it while keeping the sign, which gives finer control near the centre. For example, axis
        // 0.5 at sensitivity 0.5 gives 0.5, squared 0.25, times 0.6 = 0.15.
        val = Mathf.Clamp(val * Mathf.Lerp(0.5f, 1.5f, Settings.joystickSensitivity), -1, 1);
        return Mathf.Sign(val) * Mathf.Pow(val, 2) * 0.6f;
    }
}
