// Replacement for UnityScript's runtime UnityScript.Lang.UnityRuntimeServices: reads a property by name.
namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty (object target, string name) => target.GetType().GetProperty(name).GetValue(target);
	}
}
