/*
 * A static translation lookup. While initialized is false, Get calls Init, which creates an empty
 * table, applies EN and then either the saved Language preference or the device language. A
 * missing key is logged and returned unchanged, so untranslated text shows its key.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public partial class Trl : MonoBehaviour {

static string current = "";

static Hashtable data;
static bool initialized = false;

public static void Init() {

	data = new Hashtable();
	SetLanguage("EN");

	if (PlayerPrefs.HasKey("Language")) SetLanguage(PlayerPrefs.GetString("Language"));
	else SetSystemLanguage();

}

/// <summary>
/// Only five system languages map to their own codes; any other language falls back to EN.
/// </summary>
static public void SetSystemLanguage() {
		string code = "EN";

		SystemLanguage lang = Application.systemLanguage;

		if (lang == SystemLanguage.English) code = "EN";
		if (lang == SystemLanguage.Polish) code = "PL";
		if (lang == SystemLanguage.German) code = "DE";
		if (lang == SystemLanguage.Russian) code = "RU";
		if (lang == SystemLanguage.Spanish) code = "ES";

		SetLanguage(code);
}

public static string Get(string key) {
	if (!initialized) Init();

	if (data.Contains(key)) {
		string value = data[key] as string;
		return value;
	}

	Debug.Log("Key not found: " + key);
	return key;
}

}
