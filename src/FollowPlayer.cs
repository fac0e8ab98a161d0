/*
 * Copies the position of the object named Player each frame, if one was found at start.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {

	GameObject pPlayer;

	public virtual void Start () {
		pPlayer = GameObject.Find("Player");	
	}
	
	public virtual void Update () {
		if(pPlayer)
			transform.position = pPlayer.transform.position;
	}
}
