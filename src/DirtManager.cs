/*
 * Spawns one copy of the prefab at start, then every 0.3 seconds moves it three units ahead of
 * this object, with a small random sideways and upward offset.
 */
using UnityEngine;
using System.Collections;

public class DirtManager : MonoBehaviour {
	public GameObject prefab;
	GameObject dirt;

	public virtual void Start () {
		dirt = Instantiate( prefab, transform.position, transform.rotation) as GameObject;
		StartCoroutine(Idle());
	}

	public virtual IEnumerator Idle () {
		while(true){
			dirt.transform.position = transform.position + transform.forward * 3 + new Vector3( Random.Range(-0.3f, 0.3f), Random.Range(0.9f, 1.2f), 0);
			yield return new WaitForSeconds(0.3f);
		}
	}
}
