/*
 * Fills a timer while isHit is set and grows the object toward scaleFactor times the scale it had
 * at Start. When the fill reaches 1, it sends the command message to the object found by
 * objectName and, if closeInterface is set, closes the mission interface.
 */
using UnityEngine;

[System.Serializable]
public class Button : MonoBehaviour {

	public string objectName = "name";
	public string command = "execute";
	public bool closeInterface;
	
	public Transform pCursor;
	
	public float fButtonFill;
	
	public bool isHit;

	Vector3 normalScale;
	
	public float scaleFactor = 1.5f;
	public float scaleSpeed = 2f;
	
	[HideInInspector]
	public float fillSpeed = 1f;
	
	public UI_CircularProgressJS circularProgress;

	public virtual void Start () 
	{
		normalScale = transform.localScale;
	}
	
	public virtual void Update () 
	{
		if (isHit) 
		{
			// At fillSpeed 1 a held hit fires about once per second, because the fill is reset to
			// zero each time it completes.
			fButtonFill += Time.deltaTime * fillSpeed;
			transform.localScale = Vector3.Lerp(transform.localScale, normalScale * scaleFactor , Time.deltaTime * scaleSpeed);
			if (fButtonFill >= 1) 
			{
				fButtonFill = 0;
				ExecuteCommand ();
			}
		} 
		else 
		{
			transform.localScale = Vector3.Lerp(transform.localScale, normalScale, Time.deltaTime * scaleSpeed);
			// When the hit is lost, partial progress is thrown away, so the full fill time starts
			// over on the next hit.
			fButtonFill = 0;
		}
	}
	
	public virtual void ExecuteCommand () 
	{
		GameObject obj = GameObject.Find(objectName);
		// If no object has that name, nothing is sent and the interface stays open.
		if (!obj) return;
		
		obj.SendMessage (command);
		if (closeInterface)
			MissionInterface.Close();
	}
}
