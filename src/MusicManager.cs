/*
 * Plays random clips from the clip array: one at Start, then a coroutine checks every two seconds
 * and starts another once playback ends, but only while play is true. The same clip may be picked
 * twice in a row. MusicOnOff flips play and pauses or resumes the current clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicManager : MonoBehaviour 
{
	public AudioClip[] clip;
	private int index = 0;
	
	public bool play = true;
	
	void Start () 
	{
		index = Random.Range(0,clip.Length);
		audio.clip = clip[index];
		audio.Play();
		
		StartCoroutine(Idle());
	}
	
	public virtual IEnumerator Idle()
	{
		while(true)
		{
			if(play)
		      if(!audio.isPlaying)
			  {
				index = Random.Range(0,clip.Length);
				audio.clip = clip[index];
				audio.Play();  
			  }
			
			yield return new WaitForSeconds(2);
		}
	}
	public virtual void MusicOnOff()
	{
		play = !play;
		if(play) audio.Play(); else audio.Pause();
	}
}
