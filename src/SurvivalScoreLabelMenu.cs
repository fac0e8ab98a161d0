/*
 * At start, shows the saved survival score as this object's TextMesh text.
 */
using UnityEngine;

[System.Serializable]
public class SurvivalScoreLabelMenu : MonoBehaviour {
    public virtual void Start() {
        (GetComponent(typeof(TextMesh)) as TextMesh).text = ProgressManager.GetSurvivalScore().ToString();
    }
}
