using UnityEngine;

[System.Serializable]
public class AutomatedScroll : MonoBehaviour {

	public bool automated = true;
	public float scrollSpeed = 1.0f;
	public Transform content;
	Vector3 normalPosition = Vector3.zero;
	
	public virtual void  Awake () {
		normalPosition = transform.position;
	}
	
	/// <summary>
	/// Re-enabling restarts auto-scroll and resets this object's position, while Update moves
	/// content.
	/// </summary>
	public virtual void OnEnable () {
		automated = true;
		transform.position = normalPosition;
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
