/*
 * Plays an alert at start. On click it hides the listed objects, or only its own object when the
 * list is empty, and plays a button sound.
 */
using UnityEngine;

[System.Serializable]
public class DeactiveOnClick : MonoBehaviour {

	public GameObject[] objects;

	// Use this for initialization
	public virtual void Start () {
		if (objects.Length == 0)
		{
			objects = new GameObject[1];
			objects[0] = gameObject;
		}
		GlobalAudio.instance.Play(SOUND_ID.ALERT_2);
	}

	public virtual void OnMouseDown () {
		foreach (GameObject go in objects)
			go.SetActive(false);
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);

	}
}
