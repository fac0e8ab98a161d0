using UnityEngine;

[System.Serializable]
public class SpeedMeter : MonoBehaviour
{
    public Airplane airplane;
    public float start = 0f;
    public float mul;

    public SpeedMeter() {
        mul = -50f;
    }

    public virtual void Start() {
        // Without an airplane the component removes itself at the end of the frame.
        if (!airplane) Destroy(this);
    }

    public virtual void Update() {
        if (!airplane) return;
        float animation = start + mul * airplane.GetSpeedPercent();

        Vector3 v;
        v = transform.localEulerAngles;
        v.z = animation;
        transform.localEulerAngles = v;
    }


}
