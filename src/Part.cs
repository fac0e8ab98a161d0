/*
 * Animates a single piece of debris that flies, spins and falls. SetSpeed and then SetMul set its
 * launch velocity and spin, Update integrates them each frame, and when the piece falls below y =
 * 0 it spawns a timed explosion, releases any attached smoke to fade out, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Part : MonoBehaviour {
	
	public float drag = 1.0f;
	public GameObject expl;
	Vector3 speed;
	
	float xx;
	float yy;
	float zz;
    GameObject smoke;
	
	public virtual void SetSmoke (GameObject go)
	{
		smoke = go;
		go.transform.parent = transform;
	}
	
	public virtual void SetSpeed (Vector3 v)
	{
		// The integer overload gives a whole number from 0 to 9, and the next two ranges shrink so
		// the three magnitudes sum to at most 10; for example, xx = 4 leaves yy in [0, 6].
		xx = Random.Range(0, 10);
		yy = Random.Range(0, 10 - xx);
		zz = Random.Range(0, 10 - xx - yy);
		if (Random.Range(0, 2) > 0)
			xx*=-1;
		if (Random.Range(0, 2) > 0)
			yy*=-1;
		if (Random.Range(0, 2) > 0)
			zz*=-1;
		speed = v;
		// The values become rotation rates in degrees per second, so 4 turns into 240.
		xx *= 60;
		yy *= 60;
		zz *= 60;
	}
	
	public virtual void SetMul (float mul)
	{
		xx*=mul;
		yy*=mul;
		zz*=mul;
		// This needs SetSpeed first, and the division undoes the ×60; for example, xx 240 with mul
		// 2 becomes 480 and adds 8 to speed.x.
		speed += new Vector3(xx, yy, zz) / 60;
	}
	
	public virtual void Update ()
	{
		float dt = Time.deltaTime;
		transform.position += speed * dt; 
		transform.Rotate(xx * dt, yy * dt, zz * dt);
		// Downward acceleration is 16 divided by drag, so drag 2 halves the fall rate.
		speed += Vector3.up * (-16) * dt / drag;
		
		if (transform.position.y < 0) {
			if (expl) {
				GameObject go = (GameObject)Instantiate(expl, transform.position, Quaternion.identity);
				Destroy(go, 3);
			}
			if (smoke) {
                smoke.transform.parent = null;
				Destroy(smoke, 5);
			}
			Destroy(this.gameObject);
		}
	}
}
