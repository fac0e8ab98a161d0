using UnityEngine;

public class FPS : MonoBehaviour {

	public float updateInterval;
	private float  accum = 0; // FPS accumulated over the interval
	private int    frames = 0; // Frames drawn over the interval
	private float  timeleft; // Left time for current interval
	private string text;

	/// <summary>
	/// The default interval is 0.5 s.
	/// </summary>
	public FPS(){
		updateInterval = 0.5F;
	}

	public virtual void Start () {
		timeleft = updateInterval;
	}

	public virtual void Update () {
		timeleft -= Time.deltaTime;
		// timeScale over the scaled deltaTime is the unscaled per-frame rate, so fast-forward does
		// not inflate the reading.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

		if ( timeleft > 0 )
			return;

		// This is the mean of the per-frame rates, e.g. 30 frames at 60 fps each shows 60.00.
		text = "fps:  " + (accum/frames).ToString("f2");
		timeleft = updateInterval;
		accum = 0.0F;
		frames = 0;
	}

	public virtual void OnGUI () {
		Rect rect = new Rect(20, 20, 200, 60);
		GUI.Label(rect, text);
	}
}
