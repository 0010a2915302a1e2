/*
 * Runs the title screen. IMGUI draws the title image and, when no overlay is open, the Start Game,
 * Instruction and Credits buttons. Two overlay flags replace those buttons with a text panel and a
 * Close button. Start reads saved progress, scores and camera choices from PlayerPrefs into the
 * static Globals fields that other screens read. Start Game stops the camera audio, fades out
 * through fadeinout and sets endDisplayState; Update then counts fadeCounter down, and loadLevel
 * opens the LevelChooser scene.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Titel : MonoBehaviour
{
	public Texture2D titelImg;

	public Texture2D layerImg;

	public Texture2D instImg;

	public Texture2D credImg;

	public GUISkin customGUISkin;

	public GUISkin customGUISkinSecond;

	public GUIStyle instructionScreenStyle;

	public AudioClip Mouseclicksound;

	/// <summary>
	/// Set to 1 by Start Game; Update counts down only while it is 1.
	/// </summary>
	private int endDisplayState;

	/// <summary>
	/// Frames between the Start Game click and the scene change; the constructor sets it to 50.
	/// </summary>
	private int fadeCounter;

	private int level;

	/// <summary>
	/// Either overlay flag hides the main buttons; Close clears both flags.
	/// </summary>
	private bool showInstruction;

	private bool showCredits;

	public Titel ()
	{
		fadeCounter = 50;
		level = 1;
	}

	public virtual void OnGUI ()
	{
		GUI.skin = customGUISkin;
		GUI.DrawTexture(new Rect(0, 0, 900, 500), titelImg);
		// The main buttons are drawn only while no overlay is open, so Start Game cannot be
		// clicked behind a panel.
		if(!showInstruction && !showCredits)
		{
			if(GUI.Button(new Rect(350, 450, 200, 29), "Start Game"))
			{
				doClickSound();
				Camera.main.audio.Stop();
				endDisplayState = 1;
				Camera.main.GetComponent<fadeinout>().fadeOut();
			}

			// The second skin applies to Instruction and Credits, while Start Game keeps the
			// first.
			GUI.skin = customGUISkinSecond;
			if(GUI.Button(new Rect(190, 450, 150, 29), "Instruction"))
			{
				doClickSound();
				showInstruction = true;
			}
			if(GUI.Button(new Rect(560, 450, 150, 29), "Credits"))
			{
				doClickSound();
				showCredits = true;
			}
		}
		if(showInstruction || showCredits)
		{
			GUI.DrawTexture(new Rect(113, 0, 673, 500), layerImg);
			GUI.skin = customGUISkinSecond;
			if(GUI.Button(new Rect(370, 440, 160, 29), "Close"))
			{
				doClickSound();
				showCredits = false;
				showInstruction = false;
			}
		}
		if(showInstruction)
		{
			// The text is passed in again every frame, so anything typed into the field is
			// replaced on the next OnGUI call.
			GUI.TextField(
				new Rect(185, 220, 530, 230),
				"You're a pilot. Your plane is already landing. Choose the right approach to the runway, to make sure your plane lands steadily. The smoother you land the more points you get. The perfect score is worth 10 points. If you think you're not gonna make it, there's only one option: full speed and aim again.\n\nYou control your plane with your mouse. If you move it to the left, the plane shifts to the left and vice versa. While flying a curve, your plane sinks faster, due to decreased lift. If you left-click you trigger the full speed mode.\n\nYou can change the camera perspective by right-clicking or pressing 1, 2 or 3 on your keyboard. (1: Overview, 2: Third-person perspective, 3: Towerview)",
				instructionScreenStyle);
			GUI.DrawTexture(new Rect(145, 16, 610, 173), instImg);
		}
		if(showCredits)
		{
			GUI.TextField(
				new Rect(185, 220, 530, 230),
				"'Crashlander' is the 3D-remake of the legendary flashgame 'Krassair'\nto celebrate its 10th anniversary.\n\nIdea, Graphics & Programming:\nJohn Doe\nwww.johndoe.example\n\nIllustration of the pilots:\nJane Roe\nwww.janeroe.example",
				instructionScreenStyle);
			GUI.DrawTexture(new Rect(145, 16, 610, 173), credImg);
		}
	}

	public virtual void Start ()
	{
		print("Looking for Levels completed in PlayerPrefs");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a stored 0 and a missing entry are
		// treated alike and Globals keeps its value.
		if(PlayerPrefs.GetInt("CrashlanderLevelsComplete") != 0)
		{
			Globals.LevelsComplete = PlayerPrefs.GetInt("CrashlanderLevelsComplete");
			print(RuntimeServices.op_Addition("Levels completed: ", Globals.LevelsComplete));
		}
		else
		{
			print("No value found");
		}
		print("Looking for Scores in PlayerPrefs");
		if(PlayerPrefs.GetInt("CrashlanderLevel1Score") != 0)
		{
			Globals.level1Score = PlayerPrefs.GetInt("CrashlanderLevel1Score");
			print(RuntimeServices.op_Addition("CrashlanderLevel1Score: ", Globals.level1Score));
		}
		if(PlayerPrefs.GetInt("CrashlanderLevel2Score") != 0)
		{
			Globals.level2Score = PlayerPrefs.GetInt("CrashlanderLevel2Score");
			print(RuntimeServices.op_Addition("CrashlanderLeve21Score: ", Globals.level2Score));
		}
		if(PlayerPrefs.GetInt("CrashlanderLevel3Score") != 0)
		{
			Globals.level3Score = PlayerPrefs.GetInt("CrashlanderLevel3Score");
			print(RuntimeServices.op_Addition("CrashlanderLevel3Score: ", Globals.level3Score));
		}
		print("Looking for Cams in PlayerPrefs");
		// An empty or missing camera string leaves the Globals default, cam1.
		if(!string.IsNullOrEmpty(PlayerPrefs.GetString("CrashlanderLevel1Cam")))
		{
			Globals.level1Cam = PlayerPrefs.GetString("CrashlanderLevel1Cam");
			print(RuntimeServices.op_Addition("CrashlanderLevel1Cam: ", Globals.level1Cam));
		}
		if(!string.IsNullOrEmpty(PlayerPrefs.GetString("CrashlanderLevel2Cam")))
		{
			Globals.level2Cam = PlayerPrefs.GetString("CrashlanderLevel2Cam");
			print(RuntimeServices.op_Addition("CrashlanderLevel2Cam: ", Globals.level2Cam));
		}
		if(!string.IsNullOrEmpty(PlayerPrefs.GetString("CrashlanderLevel3Cam")))
		{
			Globals.level3Cam = PlayerPrefs.GetString("CrashlanderLevel3Cam");
			print(RuntimeServices.op_Addition("CrashlanderLevel3Cam: ", Globals.level3Cam));
		}
	}

	public virtual void Update ()
	{
		if(endDisplayState == 1)
		{
			// Example: 50 Update calls after the click, fadeCounter reaches 0 and the LevelChooser
			// scene loads.
			fadeCounter = checked(fadeCounter - 1);
			if(fadeCounter == 0)
			{
				loadLevel();
			}
		}
	}

	public virtual void loadLevel ()
	{
		Application.LoadLevel("LevelChooser");
	}

	public virtual void doClickSound ()
	{
		playSound(Mouseclicksound, Camera.main.transform.position, 1);
	}

	/// <summary>
	/// Uses PlayClipAtPoint, so this object needs no AudioSource of its own.
	/// </summary>
	public virtual void playSound (AudioClip clip, Vector3 position, float volume)
	{
		AudioSource.PlayClipAtPoint(clip, position);
	}

	public virtual void Main ()
	{
		// Centres, whitens and word-wraps the instruction and credits text.
		instructionScreenStyle.alignment = TextAnchor.UpperCenter;
		instructionScreenStyle.normal.textColor = Color.white;
		instructionScreenStyle.wordWrap = true;
	}
}
