/*
 * A context-menu action that saves language as the Language preference, which Trl.Init then
 * applies.
 */
using UnityEngine;

[System.Serializable]
public class LanguageOverride : MonoBehaviour {
	public string language = "EN";

	[ContextMenu ("ForceLanguage")]
	public void ForceLanguage() {
		PlayerPrefs.SetString("Language", language);
		PlayerPrefs.Save();
	}
}
