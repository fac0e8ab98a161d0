/*
 * An enemy that appears 70 units ahead of the "head" object at a random pitch and yaw, then flies
 * at 2 units per second toward the head. While active, it re-aims about once a second. When it
 * dies it spawns an optional explosion, which is destroyed after 3 seconds, and hides far below
 * the world for 30 seconds. Update then restores its scale and respawns it. The time field holds
 * the respawn deadline while hidden and the last re-aim time while active.
 */
using UnityEngine;
using Random=UnityEngine.Random;
using System;

public class Monster : MonoBehaviour
{
	public  GameObject expl;
	
	GameObject pPlayer;
	Vector3 speed = new Vector3(0,0,0);
	
	float HP = 100;
	
	float scale =5f;
	
	float time;
	bool hided = false;
	
	void Start()
	{
		pPlayer=GameObject.Find("Player");
		pPlayer=GameObject.Find("head");
		ResetStartPosition();
	}
	
	public virtual void ResetStartPosition()
	{
		// Each respawn resets HP to 50, not to the field's initial 100.
		HP = 50;
		int rx= Random.Range(-20,-50);
		Vector3 angles = transform.localEulerAngles;
		angles.x=rx;
		transform.localEulerAngles = angles;
		
		int ry= Random.Range(90,180);
		angles = transform.localEulerAngles;
		angles.y=ry;
		transform.localEulerAngles = angles;
		
		transform.position = pPlayer.transform.position + transform.forward*70;
	}
	
	public virtual void Hide()
	{
		transform.localScale = new Vector3(0.01f,0.01f,0.01f);
		Vector3 pos = transform.position;
		pos.y = -1000;
		transform.position = pos;
		time = Time.time + 30;
		hided = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
        if(hided)
        {
          if(time < Time.time)
          {
            hided = false;
            transform.localScale = new Vector3(1,1,1);
            ResetStartPosition();
          }
        }
        else
        {
          transform.position  = transform.position + speed*Time.deltaTime;
			
		  if(time + 1 < Time.time)
          {
             time = Time.time;
             transform.LookAt(pPlayer.transform.position);	
             speed = transform.forward * 2;
          }	
			
          // A squared distance under 2 means within about 1.41 units of the head. Hit(500) exceeds
          // any HP this code sets, so contact always kills the monster after flashing the player
          // red.
          if(Vector3.SqrMagnitude(transform.position-pPlayer.transform.position) < 2 )
          {
			  pPlayer.SendMessage("FlashRed",0.5f);
			  Hit(500); 
          }	
        }
        
	}
	
	
	public void Hit(float dam)
	{
		HP -= dam;
		if (HP < 1)
		{
			if(expl)
			{
				GameObject e = Instantiate(expl, transform.position, Quaternion.identity) as GameObject;
				Destroy(e,3);
			}
			Hide();
		}
	}
}
