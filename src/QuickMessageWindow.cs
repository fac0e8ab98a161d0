/*
 * Shows a text message and destroys its own object after the given seconds.
 */
using UnityEngine;

[System.Serializable]
public class QuickMessageWindow:MonoBehaviour
{
	public TextMesh _text;
	
	public QuickMessageWindow() 
	{
	}
	
	public virtual void SetText(string txt, float time)
	{
		_text.text = txt;
		Destroy(gameObject, time);
	}
}
