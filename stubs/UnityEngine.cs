// Stand-in for the Unity engine's UnityEngine types that the Crashlander scripts call: objects,
// components, a plain physics body, sound reported by name and an immediate-mode GUI that records
// what is drawn instead of rendering it. Unity is not rebuilt; Host.cs runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		internal virtual bool alive => !destroyed;

		public static implicit operator bool (Object o) => o is not null && o.alive;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Clone(original as GameObject ?? ((Component)original).gameObject);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		static GameObject Clone (GameObject original)
		{
			GameObject copy = new GameObject(original.name);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components.Skip(1))
			{
				Component added = (Component)c.MemberwiseClone();
				added.gameObject = copy;
				added.started = false;
				copy.components.Add(added);
			}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject).transform.SetParent(copy.transform);
			return copy;
		}

		public static void Destroy (Object obj)
		{
			// The cast means only a GameObject can be destroyed here, and passing a component
			// throws, whereas Unity's Destroy on a component removes just that component.
			if (obj)
				Host.Doomed.Add((GameObject)obj);
		}

		public static void DestroyObject (Object obj) => Destroy(obj);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.Objects.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public AudioSource audio => GetComponent<AudioSource>();

		/// <summary>
		/// Searches inactive objects too, whereas Unity's GameObject.Find returns only active ones.
		/// </summary>
		public static GameObject Find (string name) => Host.Objects.FirstOrDefault(o => o.name == name);

		public Component GetComponent (Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }

		internal override bool alive => gameObject.alive;

		public Transform transform => gameObject.transform;

		public Rigidbody rigidbody => gameObject.rigidbody;

		public AudioSource audio => gameObject.audio;

		public Light light => GetComponent<Light>();

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message) => Host.Report(message?.ToString());

		public void Invoke (string methodName, float time) => Host.Invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		Vector3 at;

		Vector3 angles;

		// Moving a transform moves its children with it.
		public Vector3 position
		{
			get => at;
			set
			{
				foreach (Transform child in children)
					child.position += value - at;
				at = value;
			}
		}

		public Quaternion rotation { get => new Quaternion { eulerAngles = angles }; set => angles = value.eulerAngles; }

		// Read back within 0..360, as Unity does.
		public Vector3 localEulerAngles
		{
			get => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
			set => angles = value;
		}

		static float Wrap (float angle) => (angle % 360 + 360) % 360;

		/// <summary>
		/// The child is not taken out of its old parent's list and a null parent throws, unlike
		/// Unity, which moves the child and accepts null to unparent it.
		/// </summary>
		public void SetParent (Transform parent) => parent.children.Add(this);

		public void DetachChildren () => children.Clear();
	}

	public class Rigidbody : Component
	{
		public float mass = 1;

		public float drag;

		public bool isKinematic;

		public Vector3 velocity;

		public void AddForce (float x, float y, float z) => velocity += new Vector3(x, y, z) * (Time.deltaTime / mass);

		// Pushes the body away from the explosion, less the farther it is, and lifted by upwardsModifier.
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - explosionPosition + new Vector3(0, upwardsModifier, 0);
			float distance = Math.Max(away.magnitude, 0.01F);
			Vector3 force = away * (explosionForce * Math.Max(0, 1 - distance / explosionRadius) / distance);
			AddForce(force.x, force.y, force.z);
		}

		internal void Step ()
		{
			if (isKinematic)
				return;
			velocity.y -= 9.81F * Time.deltaTime;
			velocity = velocity * (1 - drag * Time.deltaTime);
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere (Vector3 position, float radius) =>
			Host.Live().OfType<Collider>().Where(c => (c.transform.position - position).magnitude <= radius).ToArray();
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;

		/// <summary>
		/// Found by the object's name and throwing if that object is missing, whereas Unity looks
		/// for an enabled camera tagged MainCamera and gives null if there is none.
		/// </summary>
		public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Stop () => Host.Report("sound stopped: " + clip.name);

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Host.Report("sound: " + clip.name);
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public class Texture2D : Object { }

	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;

		public GUIStyleState normal = new GUIStyleState();

		public bool wordWrap;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft }

	// Records what OnGUI draws this frame: texts, [buttons] and <textures> by name.
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();

		// The label of the button that the host clicks in the next frame.
		public static string clicked;

		public static GUISkin skin;

		public static Matrix4x4 matrix;

		public static Color color = Color.white;

		public static void Label (Rect position, string text, GUIStyle style) => drawn.Add(text);

		public static string TextField (Rect position, string text, GUIStyle style)
		{
			drawn.Add(text);
			return text;
		}

		public static bool Button (Rect position, string text)
		{
			drawn.Add("[" + text + "]");
			return text == clicked;
		}

		public static void DrawTexture (Rect position, Texture2D image) => drawn.Add("<" + image.name + ">");
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Does nothing here, while Unity rotates GUI.matrix around the pivot.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { }
	}

	public static class Screen
	{
		public static int width = 900;

		public static int height = 500;

		public static bool showCursor = true;

		public static bool lockCursor;
	}

	public enum KeyCode { Space, LeftArrow, RightArrow }

	// Answers what the host set for this frame: keys by name ("1", "r", "space", "left"), mouse buttons, mouse X.
	public static class Input
	{
		public static readonly HashSet<string> keys = new HashSet<string>();

		public static readonly HashSet<int> buttons = new HashSet<int>();

		public static float mouseX;

		public static bool GetKey (string name) => keys.Contains(name);

		public static bool GetKey (KeyCode key) => GetKey(key.ToString().Replace("Arrow", "").ToLower());

		public static bool GetMouseButton (int button) => buttons.Contains(button);

		public static bool GetMouseButtonDown (int button) => buttons.Contains(button);

		public static float GetAxis (string axisName) => axisName == "Mouse X" ? mouseX : 0;
	}

	public static class Time
	{
		public static float time;

		/// <summary>
		/// Fixed at 0.02 s, so every frame is 1/50 s, while Unity's deltaTime changes with each
		/// frame's real length.
		/// </summary>
		public static readonly float deltaTime = 0.02F;
	}

	// Kept in a file, one key=value a line: CRASHLANDER_PREFS names it, else ~/.crashlander-prefs.
	public static class PlayerPrefs
	{
		static string path => Environment.GetEnvironmentVariable("CRASHLANDER_PREFS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".crashlander-prefs");

		static Dictionary<string, string> Load () =>
			File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static string GetString (string key) => Load().GetValueOrDefault(key, "");

		public static int GetInt (string key) => int.TryParse(GetString(key), out int value) ? value : 0;

		public static void SetString (string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void SetInt (string key, int value) => SetString(key, value.ToString());
	}

	public static class Application
	{
		public static void LoadLevel (string name) => Host.NextScene = name;
	}
}
