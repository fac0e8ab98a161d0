/*
 * Shows a fill fraction by sliding the renderer's texture sideways, and hides the renderer at
 * zero.
 */
using UnityEngine;

public class UI_CircularProgressJS : MonoBehaviour {

    public void SetBar(float v) {
        float xOff;
        // For example, v of 0.4 gives an offset of 0.3, and v of 1 gives 0.
        xOff = 0.5f - v/2.0f;
        renderer.material.mainTextureOffset = new Vector2(xOff, 0);
        renderer.enabled = (v>0);
    }
}
