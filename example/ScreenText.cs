// The host's part of the screen: prints a text the game shows (a quick message, a tutorial line)
// each time it changes, since nothing is drawn here.
using UnityEngine;

namespace Example
{
	public class ScreenText : MonoBehaviour
	{
		public TextMesh text;
		string shown = "";

		void LateUpdate()
		{
			if (text == null || text.text == shown) return;
			shown = text.text;
			if (shown.Length > 0 && (!text.GetComponent<Renderer>() || text.GetComponent<Renderer>().enabled))
				Host.Print("screen: " + shown.Replace("\n", " "));
		}
	}
}
