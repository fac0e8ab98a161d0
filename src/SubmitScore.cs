/*
 * On click, signs in through MyGPGS if needed, submits score to leaderboardId and opens that
 * leaderboard. Other components, such as SurvivalScoreMenu, set score.
 */
using UnityEngine;

[System.Serializable]
public class SubmitScore : MonoBehaviour
{
    public string leaderboardId;
    public int score;

    private MyGPGS mygpgs;

    public virtual void Awake() {
        mygpgs = MyGPGS.Instance;
    }

    public virtual void OnMouseDown() {
        if(mygpgs == null) {
            Debug.LogError("MyGPGS is null!!!");
            return;
        }
        mygpgs.EnableDebug();
        if(!mygpgs.IsSignedIn()) mygpgs.SignIn();
        mygpgs.SubmitScore(leaderboardId, score);
        mygpgs.ShowLeaderboard(leaderboardId);
    }
}
