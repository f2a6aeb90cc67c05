// Stand-in for UnityScript's runtime (Boo.Lang.Runtime and UnityScript.Lang): the helpers that the
// game's compiled UnityScript files call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right)
		{
			return left + right;
		}

		public static bool EqualityOperator(object left, object right)
		{
			return object.Equals(left, right);
		}
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array array)
		{
			return array.Length;
		}
	}
}
