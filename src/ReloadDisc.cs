/*
 * Each frame shows the remaining share of the cannon's reload on the circular bar.
 */
using UnityEngine;

[System.Serializable]
public class ReloadDisc:MonoBehaviour
{
	public Cannon cannon;
	public UI_CircularProgressJS progress;
	
	public ReloadDisc() 
	{
	}
	
	public virtual void Update ()
	{
		if (cannon)
		{
			float percent = cannon.reloadTimeLeft / cannon.reloadTime;
			// 1.5 s left of a 2 s reload shows 0.75; a ratio of 1 or more, or NaN, shows an empty
			// bar.
			if (!((percent < 1f)))
				percent = 0;
			progress.SetBar(Mathf.Clamp(percent, 0, 1f));
		}
	}
}
