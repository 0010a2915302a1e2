// Stand-in for the Unity player: the loaded scene's objects and the frame loop, 50 frames a second,
// which sends the scripts Unity's messages. The program that hosts it builds the scenes (Build).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<string> Report = Console.WriteLine;

		internal static readonly List<GameObject> Objects = new List<GameObject>();

		internal static readonly List<(MonoBehaviour target, string method, float time)> Invokes = new List<(MonoBehaviour, string, float)>();

		internal static readonly HashSet<GameObject> Doomed = new HashSet<GameObject>();

		internal static string NextScene;

		// Builds the scene of that name; set by the host program.
		public static Action<string> Build;

		// Pairs of objects in contact; each pair's first frame sends OnCollisionEnter, later ones OnCollisionStay.
		static readonly List<(GameObject a, GameObject b, bool stay)> Touches = new List<(GameObject, GameObject, bool)>();

		public static void Load (string scene)
		{
			Objects.ToList().ForEach(Remove);
			Invokes.Clear();
			Touches.Clear();
			Build(scene);
			Report("scene: " + scene);
		}

		// Takes an object built in code out of the scene, as a prefab to instantiate.
		public static Transform Prefab (GameObject prefab)
		{
			Objects.Remove(prefab);
			prefab.transform.children.ForEach(child => Prefab(child.gameObject));
			return prefab.transform;
		}

		// a touches b from the next frame on; a stops moving.
		public static void Touch (GameObject a, GameObject b)
		{
			if (a.rigidbody)
				a.rigidbody.isKinematic = true;
			Touches.Add((a, b, false));
		}

		public static void Frame ()
		{
			List<Component> fresh = Live().Where(c => !c.started).ToList();
			fresh.ForEach(c => c.started = true);
			foreach (string message in new[] { "Awake", "Main", "Start" })
				fresh.ForEach(c => Send(c, message));
			SendAll("FixedUpdate");
			Live().OfType<Rigidbody>().ToList().ForEach(body => body.Step());
			Touches.RemoveAll(t => !t.a || !t.b);
			for (int i = 0; i < Touches.Count; i++)
			{
				(GameObject a, GameObject b, bool stay) = Touches[i];
				Touches[i] = (a, b, true);
				string message = stay ? "OnCollisionStay" : "OnCollisionEnter";
				a.components.ToList().ForEach(c => Send(c, message, new Collision { gameObject = b }));
				b.components.ToList().ForEach(c => Send(c, message, new Collision { gameObject = a }));
			}
			SendAll("Update");
			foreach (var due in Invokes.Where(i => i.time <= Time.time).ToList())
			{
				Invokes.Remove(due);
				if (due.target)
					Send(due.target, due.method);
			}
			SendAll("LateUpdate");
			GUI.drawn.Clear();
			SendAll("OnGUI");
			Time.time += Time.deltaTime;
			Input.keys.Clear();
			Input.buttons.Clear();
			Input.mouseX = 0;
			GUI.clicked = null;
			foreach (GameObject doomed in Doomed)
				Remove(doomed);
			Doomed.Clear();
			if (NextScene != null)
				Load(NextScene);
			NextScene = null;
		}

		static void Remove (GameObject o)
		{
			o.destroyed = true;
			Objects.Remove(o);
			o.transform.children.ForEach(child => Remove(child.gameObject));
		}

		static void SendAll (string message)
		{
			foreach (Component c in Live())
				if (c.started)
					Send(c, message);
		}

		static void Send (Component c, string message, params object[] args) =>
			c.GetType().GetMethod(message)?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);

		internal static List<Component> Live () => Objects.Where(o => o.active).SelectMany(o => o.components).ToList();
	}
}
