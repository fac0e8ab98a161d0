using UnityEngine;

[System.Serializable]
public class AutomatedScroll : MonoBehaviour {

	public bool automated = true;
	public float scrollSpeed = 1.0f;
	public Transform content;
	Vector3 normalPosition = Vector3.zero;
	
	public virtual void  Awake () {
		normalPosition = content.position;
	}
	
	/// <summary>
	/// Re-enabling restarts auto-scroll and puts the content back where it began.
	/// </summary>
	public virtual void OnEnable () {
		automated = true;
		content.position = normalPosition;
	}
	
	public virtual void Update () {
		if(automated)
			content.Translate(Vector3.up * scrollSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// Any manual scroll stops automation until the next enable.
	/// </summary>
	public virtual void OnScroll () {
		automated = false;
	}
}
