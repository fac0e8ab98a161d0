/*
 * Reveals the star bar one star at a time each time the object is enabled, using the stars of the
 * mission before the saved index. Each star gets its material after a staggered wait, with an
 * optional particle effect that is removed after 2 seconds and a sound.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class StarBarAnimated : StarBar {
    public float delay = 1f;
    public GameObject particle;
    public AudioSource audioSource;

    private int starCount;

    [ContextMenu("Refresh")]
    public override void Refresh() {
        // The saved index minus one: for example, a saved index of 4 reads the stars of mission 3.
        starCount = ProgressManager.GetStars(PlayerPrefs.GetInt("MissionIndex", 0) - 1, Settings.gameMode);
        for(int i = 0; i < 3; i++)
            StartCoroutine(ShowStar(i));
    }

    public virtual IEnumerator ShowStar(int a) {
        // Star 0 appears after delay, star 1 after 2×delay and star 2 after 3×delay.
        yield return new WaitForSeconds(delay * (a + 1));
        stars[a].renderer.material = a >= starCount ? materialInactive : materialActive;
        if(particle) Destroy(Instantiate(particle, stars[a].transform.position, stars[a].transform.rotation) as GameObject, 2);
        if(audioSource) audioSource.Play();
    }

    public virtual void OnEnable() {
        Refresh();
    }
}
