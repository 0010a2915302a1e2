// The start: does the Unity player's part for Crashlander. Builds the five scenes in code, with blank
// placeholders named after their fields for the art and sounds, runs the frames and reads the input,
// one command a line, from standard input (see README). Prints what the game prints, each scene
// loaded, each sound and the screen (texts, [buttons], <textures>) whenever it changes.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Game
{
	public static void Main () => Run(Console.In);

	// Starts at the scene given, else goes on in the loaded one.
	public static void Run (TextReader input, string scene = "Titel")
	{
		Host.Build = Build;
		if (scene != null)
			Host.Load(scene);
		string screen = "", line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "wait":
					for (int i = 0; i < int.Parse(argument); i++)
					{
						Host.Frame();
						string now = string.Join("\n", GUI.drawn).Replace("\n", "\n  ");
						if (now != screen)
							Host.Report("screen:\n  " + now);
						screen = now;
					}
					break;
				case "click":
					GUI.clicked = argument;
					break;
				case "key":
					Input.keys.Add(argument);
					break;
				case "mouse":
					Input.mouseX = float.Parse(argument, CultureInfo.InvariantCulture);
					break;
				case "button":
					Input.buttons.Add(int.Parse(argument));
					break;
				case "touch":
					GameObject[] touching = argument.Split(' ').Select(GameObject.Find).ToArray();
					if (touching.All(o => o))
						Host.Touch(touching[0], touching[1]);
					break;
			}
		}
	}

	static void Build (string scene)
	{
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		Add<fadeinout>(mainCamera);
		if (scene == "Titel")
			Add<Titel>(new GameObject("Titel"));
		if (scene == "LevelChooser")
			Add<Levelchooser>(new GameObject("LevelChooser"));
		int level = Array.IndexOf(new[] { "FieldScene", "AirportScene", "SeaScene" }, scene) + 1;
		if (level == 0)
			return;
		Add<SmoothLookAt>(mainCamera);
		Add<ZoomInWhenNeeded>(mainCamera);

		GameObject plane = Body(level == 1 ? "PlanePhantasy" : "F16");
		plane.AddComponent<AudioSource>().clip = new AudioClip { name = "engine" };
		if (level == 1)
			Add<JetScriptLevel1>(plane).Rotor = Child(new GameObject("Rotor"), plane);
		if (level == 2)
			Add<JetScriptLevel2>(plane);
		if (level == 3)
			Add<JetScript>(plane);
		new GameObject("DeckCollider");
		new GameObject("Terrain");

		GameObject holder = new GameObject("XScriptholder");
		Xscript xscript = Add<Xscript>(holder);
		xscript.level = level;
		xscript.airplane = plane;
		xscript.airplaneCam = Child(new GameObject("airplaneCam"), plane).gameObject;
		xscript.towerCam = new GameObject("towerCam");
		GameObject explosion = new GameObject("Explosion");
		Add<RemoveObject>(explosion);
		xscript.Explosion = Host.Prefab(explosion);
		xscript.Spritzer = Host.Prefab(new GameObject("Spritzer"));
		GameObject wreck = new GameObject("ExplodingF16");
		RemoveObject wreckRemover = Add<RemoveObject>(wreck);
		wreckRemover.timeOut = 2;
		wreckRemover.detachChildren = true;
		Add<SplashParts>(Child(Body("Debris"), wreck).gameObject).SpritzerSmall = Host.Prefab(new GameObject("SpritzerSmall"));
		xscript.ExplodingF16 = Host.Prefab(wreck);
		GameObject afterBurner = new GameObject("AfterBurner");
		if (level == 1)
			Add<AfterBurnerLevel1>(afterBurner);
		else
			Add<AfterBurner>(afterBurner);
		Add<EmitterRemove>(afterBurner);
		xscript.AfterBurner = Host.Prefab(afterBurner);

		if (level == 1)
		{
			Add<Level1Specific>(holder);
			new GameObject("JetSmoke");
			new GameObject("Floor");
		}
		if (level == 3)
		{
			Add<Level3Specific>(holder);
			new GameObject("Sea");
			Add<ShipSirene>(new GameObject("AircraftCarrier"));
			Add<EnemyJetScript>(Body("F16OnDeck"));
			GameObject flash = new GameObject("Light");
			flash.AddComponent<Light>();
			Add<FlashLight>(flash);
		}
	}

	// A body that the physics moves and that explosions push.
	static GameObject Body (string name)
	{
		GameObject body = new GameObject(name);
		body.AddComponent<Rigidbody>().drag = 1;
		body.AddComponent<Collider>();
		return body;
	}

	static Transform Child (GameObject child, GameObject parent)
	{
		child.transform.SetParent(parent.transform);
		return child.transform;
	}

	// Adds a script with a blank placeholder, named after its field, for each texture, sound, skin and style.
	static T Add<T> (GameObject gameObject) where T : Component, new()
	{
		T script = gameObject.AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
			if (field.GetValue(script) == null && new[] { typeof(Texture2D), typeof(AudioClip), typeof(GUISkin), typeof(GUIStyle) }.Contains(field.FieldType))
			{
				object placeholder = Activator.CreateInstance(field.FieldType);
				if (placeholder is UnityEngine.Object asset)
					asset.name = field.Name;
				field.SetValue(script, placeholder);
			}
		return script;
	}
}
