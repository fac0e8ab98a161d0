/*
 * Holds two prefab arrays and hands out the first entry of each through Prosto and Zakret; an
 * empty array makes that call throw.
 */
using UnityEngine;

[System.Serializable]
public class CanionManager : MonoBehaviour {

	public GameObject[] prosto;
	public GameObject[] zakret;
	public float scale = 300.0f;
	private int dx = 1;
	private int dy;
	private float x;
	private float y;
	// Use this for initialization
	public virtual void Start () {
	}
	
	public virtual GameObject Prosto () {
		return prosto[0];
	}
	
	public virtual GameObject Zakret () {
		return zakret[0];
	}

	public virtual void  Update () {
	}
}
