/*
 * For ground tiles, every 0.8 to 0.9 seconds, shows the far object beyond a width-scaled squared
 * distance and the close one within it, skipping any missing entry. Each tile also gets a random
 * yaw at start.
 */
using UnityEngine;
using System.Collections;

public class LODGround : MonoBehaviour {


	public GameObject[] LOD;
	public Transform pCamera;
	float distance;

	public LODGround(){
		distance = 1500;
	}

	public virtual void Start () {
		if( LOD.Length < 2 ){
			Destroy( this );
			return;
		}
		
		distance *= Screen.width / 1200.0f;
		distance *= distance;
		
		// The coroutine's first pass runs before pCamera is set below, so it does nothing until
		// its first wait ends.
		StartCoroutine(UpdateLOD());
		pCamera = GameObject.Find("Player").transform;
		transform.Rotate( Vector3.up, Random.Range(0, 360));
	}
	
	public virtual IEnumerator UpdateLOD () {
		float wait =  Random.Range( 0.8f, 0.9f );
		
		while(true){
			if( pCamera ){
				if( Vector3.SqrMagnitude( pCamera.position - transform.position ) > distance ){
					if( LOD[0] ) LOD[0].SetActive( false ); //disable close
					if( LOD[1] ) LOD[1].SetActive( true ); //enable far
				}else{
					if( LOD[1] ) LOD[1].SetActive( false ); //disable far
					if( LOD[0] ) LOD[0].SetActive( true ); //enable close
				}
			}
			
			yield return new WaitForSeconds( wait );
		}
	}
}
