/*
 * After each random wait between the min and max times, a copy of the prefab is spawned at this
 * transform and parented to it, and it is destroyed after lifeTime seconds; nothing spawns without
 * a prefab.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ParticleController : MonoBehaviour {
	
	public GameObject particle;
	
	public float minTimeToSpawn = 5.0f;
	public float maxTimeToSpawn = 10.0f;
	public float lifeTime = 2.0f;
	
	public virtual void Start ()
	{
		if (particle)
			StartCoroutine(Spawn());	
	}
	
	public virtual IEnumerator Spawn ()
	{		
		while (true) {
			float t = Random.Range(minTimeToSpawn, maxTimeToSpawn);
			yield return new WaitForSeconds(t);

			GameObject part = Instantiate(particle, transform.position, transform.rotation) as GameObject;
			Destroy(part, lifeTime);
			part.transform.parent = transform;
		}
	}
}
