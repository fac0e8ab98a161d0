using UnityEngine;

/// <summary>
/// The mission's settings: puts the clouds into the mission while Settings.clouds is on, and takes
/// the settings commands that the 3D menu's buttons and sliders send to the Scripts object, keeping
/// them through Settings.Save.
/// </summary>
[System.Serializable]
public class MissionSettings : MonoBehaviour {

	// The accelerometer range of AccelerometerSensivityBar.
	public const float minSensivity = 1.5f;
	public const float maxSensivity = 4.5f;

	public GameObject clouds;
	GameObject cloudsInstance;

	public virtual void Start () {
		ShowClouds();
	}

	public virtual void ShowClouds () {
		if (Settings.clouds && clouds && !cloudsInstance)
			cloudsInstance = (GameObject)Instantiate(clouds);
		if (cloudsInstance)
			cloudsInstance.SetActive(Settings.clouds);
	}

	/// <summary>
	/// The slider's 0..1.
	/// </summary>
	public virtual void SetVolume (float v) {
		Settings.volume = Mathf.Clamp01(v);
		AudioListener.volume = Settings.volume;
		Settings.Save();
	}

	/// <summary>
	/// The slider's 0..1 over minSensivity..maxSensivity.
	/// </summary>
	public virtual void SetSensitivity (float v) {
		Settings.accSensitivity = Mathf.Lerp(minSensivity, maxSensivity, v);
		Settings.Save();
	}

	public virtual void SetClouds (int on) {
		Settings.clouds = on > 0;
		ShowClouds();
		Settings.Save();
	}

	public virtual void SetControls (int c) {
		Settings.controls = c;
		Settings.Save();
	}
}
