// Stand-in for Unity's script runtimes: UnityScript.Lang.Array, UnityScript's growable array.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public void Add(object value) { items.Add(value); }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
	}
}
