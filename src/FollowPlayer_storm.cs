/*
 * Each frame, matches this object's yaw to the object named shipPivot, which is found once at
 * start. Its other angles are left unchanged.
 */
using UnityEngine;

public class FollowPlayer_storm : MonoBehaviour {

	GameObject pPlayer;
	
	public virtual void Start () {
		pPlayer = GameObject.Find("shipPivot");	
	}
	
	public virtual void Update () {
		if(pPlayer){

			float vectorY = pPlayer.transform.eulerAngles.y;
			
			transform.eulerAngles = new Vector3( transform.eulerAngles.x, vectorY, transform.eulerAngles.z);
		}
	}
}
