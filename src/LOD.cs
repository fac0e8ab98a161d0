/*
 * Switches between a close object and a far object roughly once a second, depending on the
 * player's distance. At start, the threshold is scaled by screen width relative to 1200 pixels and
 * then squared, so the check can compare squared magnitudes.
 */
using UnityEngine;
using System.Collections;

public class LOD : MonoBehaviour {

	public GameObject[] levelObjects;
	public Transform pCamera;
	public float distance;

	public LOD(){
		distance = 200;
	}

	public virtual void Start () {
		if( levelObjects.Length < 2 ){
			Destroy( this );
			return;
		}

		// At 1200 pixels wide, the default 200 stays 200 and is compared as 40000.
		distance *= Screen.width / 1200.0f;
		distance *= distance;

		StartCoroutine(UpdateLOD());
		pCamera = GameObject.Find("Player").transform;
	}

	public virtual IEnumerator UpdateLOD () {
		float wait =  Random.Range( 0.8f, 0.9f );
		
		while(true){
			if( pCamera ){
				if( Vector3.SqrMagnitude( pCamera.position - transform.position ) > distance ){
					levelObjects[0].SetActive( false ); //disable close
					levelObjects[1].SetActive( true ); //enable far
				}else{
					levelObjects[1].SetActive( false ); //disable far
					levelObjects[0].SetActive( true ); //enable close
				}
			}
			
			yield return new WaitForSeconds( wait );
		}
	}
}
