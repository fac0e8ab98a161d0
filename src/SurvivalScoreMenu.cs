/*
 * At start, copies the saved survival score into this object's SubmitScore.
 */
using UnityEngine;

[System.Serializable]
public class SurvivalScoreMenu : MonoBehaviour {
    public virtual void Start() {
        (GetComponent(typeof(SubmitScore)) as SubmitScore).score = ProgressManager.GetSurvivalScore();
    }
}
