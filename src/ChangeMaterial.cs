/*
 * Picks one material at random, applies it to every listed renderer, then removes this script.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMaterial : MonoBehaviour {
	public Material[] material;
	public MeshRenderer[] mesh;

	// Use this for initialization
	public virtual void Start () {

		Material mat = material[Random.Range(0, material.Length)];

		for (var i = 0; i < mesh.Length; i++)
			mesh[i].material = mat;

		Destroy(this);
	}
}
