/*
 * Points the shared material's main and alpha textures at one cell of a sprite grid: x and y give
 * the columns and rows, and z gives the frame index. The change affects every renderer that shares
 * the material.
 */
using UnityEngine;

public class MaterialOffset : MonoBehaviour {

	public Vector3 tile;
	public Vector3 aTile;

	public MaterialOffset(){
		tile = new Vector3(2,2,0);
		aTile = new Vector3(2,2,0);
	}

	public virtual void Start () {
		Calculate();
	}

	public virtual void Calculate () {
		int frame = (int)tile.z;
		float stepX = 1.0f/tile.x;
		float stepY = 1.0f/tile.y;
		// Frames count left to right from the top row. For example, in a 2x2 grid, frame 3 gives
		// an offset of (0.5, 0) and a scale of (0.5, 0.5).
		Vector2 pos = new Vector2 (stepX * (frame % tile.x), 1 -stepY * (1 + Mathf.Floor ((frame ) / tile.x)));
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", pos);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", new Vector2 (stepX, stepY));

		frame = (int)aTile.z;
		stepX = 1.0f/aTile.x;
		stepY = 1.0f/aTile.y;
		pos = new Vector2 (stepX * (frame % aTile.x), 1 -stepY * (1 + Mathf.Floor ((frame ) / aTile.x)));
		renderer.sharedMaterial.SetTextureOffset ("_AlphaTex", pos);
		renderer.sharedMaterial.SetTextureScale ("_AlphaTex", new Vector2 (stepX, stepY));
	}
}
