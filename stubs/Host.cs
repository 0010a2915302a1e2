// Stand-in for the Unity player: the loaded scene's objects and what the scripts hand to the engine
// (prints, sounds, invokes, destroys, the next scene to load).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<string> Report = Console.WriteLine;

		public static readonly List<GameObject> Objects = new List<GameObject>();

		internal static readonly List<(MonoBehaviour target, string method, float time)> Invokes = new List<(MonoBehaviour, string, float)>();

		internal static readonly HashSet<GameObject> Doomed = new HashSet<GameObject>();

		internal static string NextScene;

		internal static List<Component> Live () => Objects.Where(o => o.active).SelectMany(o => o.components).ToList();
	}
}
