/*
 * Scrolls the main texture offset by speed units per second on a private copy of the material, so
 * objects that share the material are not affected.
 */
using UnityEngine;

[System.Serializable]
public class UVChanger : MonoBehaviour {
	public Vector2 offset=new Vector2(0,0);
	public Vector2 speed=new Vector2(1,0);

	public void Awake() {
		renderer.material=new Material(renderer.material);
	}

	public void Update () {
		offset+=speed*Time.deltaTime;
		renderer.material.SetTextureOffset("_MainTex", offset);
	}
}
