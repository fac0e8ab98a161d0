/*
 * After a first five-second wait, checks every five seconds whether objects[0] is more than
 * distance from the origin on x or z and, if so, shifts every listed object by distance back
 * toward the origin on that axis.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ResetPosition:MonoBehaviour
{
	public Transform[] objects;
	public int distance;
	
	public ResetPosition() 
	{
		distance = 500;
	}
	
	public virtual void Start ()
	{
		StartCoroutine(CheckDistance());
	}
	
	public virtual IEnumerator CheckDistance()
	{
		yield return new WaitForSeconds(5f);
		while (true){
			float x = 0;
			float z = 0;
			// With distance 500, objects[0] at x 620 moves the whole group by -500, leaving it at
			// 120.
			if (!((objects[ 0 ].position.x <= distance)))
				x = -distance;
			else if (!(objects[ 0 ].position.x >= -distance))
				x = distance;
			if (!((objects[ 0 ].position.z <= distance)))
				z = -distance;
			else if (!(objects[ 0 ].position.z >= -distance))
				z = distance;
			ResetAll(x, z);
			yield return new WaitForSeconds(5f);
		}
	}
	
	public virtual void ResetAll(float x, float z)
	{
		for(int i = 0; i < objects.Length; i++)
		{
			Transform t = objects[ i ];
			Vector3 p = t.position;
			p.x = t.position.x + x;
			t.position = p;
			p = t.position;
			p.z = t.position.z + z;
			t.position = p;
		}
	}
}
