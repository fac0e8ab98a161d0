/*
 * At start, replaces a text mesh's text with its Trl translation, using the text itself as the
 * key.
 */
using UnityEngine;

[System.Serializable]
public class Translate : MonoBehaviour {

	public void Start() {
		TextMesh text =  GetComponent<TextMesh>();
		if (text) text.text = Trl.Get(text.text);
	}

}
