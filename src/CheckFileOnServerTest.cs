/*
 * Requests path when the object wakes and loads the expired scene if the request reports any
 * error.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CheckFileOnServerTest : MonoBehaviour {

	public string path;


	public virtual void Awake () 
	{
			StartCoroutine(Check ());
	}
	

	public IEnumerator Check () 
	{
		WWW www = new WWW(path);   
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
			Application.LoadLevel("expired");
	}
}
