// Replacement for the Boo runtime's Boo.Lang.Runtime.RuntimeServices, which the UnityScript to C#
// conversion calls for `+` on strings and for `==` on untyped values.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (object left, object right) => string.Concat(left, right);

		public static bool EqualityOperator (object left, object right) => Equals(left, right);
	}
}
