// Stand-in for the Unity engine's UI module (UnityEngine.UI): Text keeps its state only.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize = 14;
		public Color color = Color.white;
	}
}
