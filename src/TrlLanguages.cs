using System.Collections;

using UnityEngine;

public partial class Trl {

/// <summary>
/// Loads Resources/Languages/CODE, one "key=value" a line ("\n" in a value is a line break), over
/// what is loaded already, so English stays where the table lacks a key.
/// </summary>
public static void SetLanguage(string code) {
	if (data == null) data = new Hashtable();
	initialized = true;

	TextAsset table = Resources.Load("Languages/" + code) as TextAsset;
	if (table == null) {
		Debug.Log("Language not found: " + code);
		return;
	}

	foreach (string line in table.text.Split('\n')) {
		int eq = line.IndexOf('=');
		if (eq <= 0) continue;
		data[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).TrimEnd('\r').Replace("\\n", "\n");
	}
	current = code;
}

}
