/*
 * Launches a group of Part objects: Start unparents them, SetSmoke goes only to the first part,
 * and the SetSpeed coroutine gives every part the same velocity and multiplier, then removes this
 * manager after five seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PartsManager : MonoBehaviour {
	
	public GameObject[] part;
	public float mul = 1.0f;
	
	public virtual void Start ()
	{
		for (int i = 0; i <part.Length; i++)
			part[i].transform.parent = null;
	}
	
	public virtual void SetSmoke (GameObject go)
	{
		((Part)part[0].GetComponent(typeof(Part))).SetSmoke(go);
	}
	
	public virtual IEnumerator SetSpeed (Vector3 v)
	{
		for (int i = 0; i < part.Length; i++) {
			Part sc = ((Part)part[i].GetComponent(typeof(Part)));
			sc.SetSpeed(v);
			sc.SetMul(mul);
		}
		yield return new WaitForSeconds(5);
		Destroy(this.gameObject);
	}
}
