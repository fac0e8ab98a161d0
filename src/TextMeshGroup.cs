/*
 * Recolors a set of text meshes together, starting them fully transparent.
 */
using UnityEngine;

[System.Serializable]
public class TextMeshGroup : MonoBehaviour {
	public TextMesh[] texts;
	public void Start () {
		SetColor(Color.clear);
	}

	public void SetColor (Color color) {
		foreach (TextMesh t in texts) t.color = color;
	}
}
