/*
 * Colours three star objects by the stars earned for the saved mission index in the current game
 * mode. Positions below the earned count get materialActive.
 */
using UnityEngine;

[System.Serializable]
public class StarBar : MonoBehaviour
{
    public GameObject[] stars;
    public Material materialActive, materialInactive;

    [ContextMenu("Refresh")]
    public virtual void Refresh() {
        var stars = ProgressManager.GetStars(PlayerPrefs.GetInt("MissionIndex", 0), Settings.gameMode);
        for(int i = 0; i < 3; i++)
            this.stars[i].renderer.material = i >= stars ? materialInactive : materialActive;
    }
}
