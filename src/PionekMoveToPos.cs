/*
 * Moves the object toward the point given to SetPos at 0.5 units per second, snapping onto it and
 * stopping once closer than 0.01.
 */
using UnityEngine;

[System.Serializable]
public class PionekMoveToPos : MonoBehaviour {
    Vector3 pos;

    bool move = false;

	float error = 0.01f;
	float aproachV = .5f;
	
	public virtual void Awake ()
	{
		pos = transform.position;
	}
	
	
	public virtual void SetPos (Vector3 p)
	{
		pos = p;
		move = true;
	}
	
	public virtual void Update ()
	{
		if (move) {
			Vector3 dir = pos - transform.position;
			float dist = dir.magnitude;
			if (dist < error) {
				transform.position = pos;
				move = false;
			}
			else {	
				// Normalizing makes the step depend only on aproachV, not on the remaining
				// distance.
				dir /= dist;
				transform.position += dir * aproachV * Time.deltaTime;
			}			
		}
	}
}
