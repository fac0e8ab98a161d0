/*
 * Activates the on objects and deactivates the off objects when the player comes within 300 units
 * or touches this trigger. The distance switch re-arms only after the player moves beyond about
 * 424 units, since that squared limit is doubled.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SwitchOnOff : MonoBehaviour
{
	public GameObject[] on;
	public GameObject[] off;
	private bool On;
	private GameObject pPlayer;

	public SwitchOnOff()
	{
		On = true;
	}

	// Use this for initialization
	public virtual void Start () {
		this.renderer.enabled = false;
		// Requires a scene object named "Player", because Update reads its position without a null
		// check.
		pPlayer = GameObject.Find("Player");
	}

	public virtual void Update()
	{
		int dist = 300*300;
		float playerDist = Vector3.SqrMagnitude(this.transform.position - pPlayer.transform.position);

		// Despite its name, On means armed. It becomes false once the switch fires.
		if(On){
			if(playerDist < dist){
				On = false;
				for(int i=0; i<on.Length; i++)
					on[i].SetActive(true);
				for(int i=0; i<off.Length; i++)
					off[i].SetActive(false);
			}
		}
		else
			if(playerDist > dist*2)
				On = true;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player"){
			for(var i=0; i<on.Length; i++)
				on[i].SetActive(true);
			for(var i=0; i<off.Length; i++)
				off[i].SetActive(false);
		}

	}
}
