/*
 * Scatters `ground` static props at random spots at ground level, then loops forever spawning
 * effects that last four seconds: ground ones every 3–7 seconds and air ones every 0.2–0.9 seconds
 * over half the radius.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Battle_FX_Manager : MonoBehaviour {
	
	public int ground;
	public float radius;
	public int hMin;
	public int hMax;
	public GameObject[] prefabGroundStatic;
	public GameObject[] prefabGroundDynamic;
	public GameObject[] prefabAirDynamic;
	
	
	public Battle_FX_Manager () {
		ground = 20;
		radius = 1000;
		hMin = 100;
		hMax = 200;
	}
	
	
	public virtual void  Start () {
	
		for(int i=0; i<ground; i++){
			
			GameObject res = (GameObject)Instantiate(prefabGroundStatic[ Random.Range(0, prefabGroundStatic.Length) ], GetPos(0), Quaternion.identity);
			res.transform.Rotate(Random.Range(-20,20),0,Random.Range(-20,20));
		}
		
		StartCoroutine(IdleGround());
		StartCoroutine(IdleAir());
	}
	
	public virtual IEnumerator IdleGround () {
		
		yield return new WaitForSeconds(Random.Range(1f,2f));
		while(true){
				
			GameObject obj = (GameObject)Instantiate(prefabGroundDynamic[ Random.Range(0, prefabGroundDynamic.Length) ], GetPos(0), Quaternion.identity);
			Destroy(obj, 4);
			yield return new WaitForSeconds(Random.Range(3f,7f));
		}

	}
	
	public virtual IEnumerator IdleAir () {
		
		yield return new WaitForSeconds(Random.Range(1f,1.3f));
		while(true){
		
			float rad = radius;
			// The radius is halved only for this GetPos call, so air effects cluster nearer the
			// center, and it is restored before the wait.
			radius /= 2;
			GameObject obj = (GameObject)Instantiate(prefabAirDynamic[ Random.Range(0, prefabAirDynamic.Length) ], GetPos(1), Quaternion.identity);
			radius = rad;
			Destroy(obj, 4);
			yield return new WaitForSeconds(Random.Range(0.2f,0.9f));
		}
	}
	
	public virtual Vector3 GetPos ( float air  ) {
		// air works as a multiplier: 0 sets y to 0 and 1 sets a height from the int Random.Range,
		// 100 to 199 with the defaults.
		return new Vector3(Random.Range(-radius,radius), Random.Range(hMin,hMax)*air, Random.Range(-radius,radius));
	}
}
