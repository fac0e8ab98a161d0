using UnityEngine;

/// <summary>
/// HUD throttle: a finger, or the held pointer, in the throttle zone sets the plane's manual speed
/// by its height on screen, from GameModeSettings.GetThrottleMinSpeed() at the bottom to 1 at the top.
/// </summary>
[System.Serializable]
public class Throttle : MonoBehaviour {

	public Airplane airplane;

	public virtual void Update () {
		if (Settings.pause || !airplane)
			return;

		foreach (Touch t in Input.touches) {
			if (ReloadIcon.ThrottleTouched(t.position)) {
				SetSpeed(t.position);
				return;
			}
		}

		if (Input.GetMouseButton(0) && ReloadIcon.ThrottleTouched(Input.mousePosition))
			SetSpeed(Input.mousePosition);
	}

	public virtual void SetSpeed (Vector2 pos) {
		float y = Mathf.Clamp01(ReloadIcon.guiCameraStatic.ScreenToViewportPoint(pos).y);
		airplane.manualSpeed = Mathf.Lerp(GameModeSettings.GetThrottleMinSpeed(), 1, y);
	}
}
