// Stand-in for Unity's script runtimes: Boo.Lang and Boo.Lang.Runtime (compiled UnityScript calls
// RuntimeServices.op_Addition for its '+'). No registry serves Boo.Lang.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's '+' on a string and anything: the two as text, joined.
		public static string op_Addition(object a, object b) { return string.Concat(a, b); }
	}
}
