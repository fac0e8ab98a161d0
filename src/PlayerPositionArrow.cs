/*
 * Clickable menu arrow, removed in 3D mode, that plays a click sound, points the shared
 * PlayerPositionsInMenu camera at its target and swaps in its own arrow group.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPositionArrow:MonoBehaviour
{
	public PlayerPositionsInMenu playerPosition;
	public Transform targetPosition;
	public GameObject targetScreen;
	
	public virtual void Start ()
	{
		if (Settings.mode3D)
			Destroy(gameObject);		
	}
	
	public virtual void OnMouseDown ()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		playerPosition.targetPosition = targetPosition;
		playerPosition.StartCoroutine(playerPosition.SetArrowGroup(targetScreen));
	}
}
