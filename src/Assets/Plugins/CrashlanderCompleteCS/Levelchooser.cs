/*
 * Draws the level selection screen with IMGUI. It shows three level panels, each level's saved
 * best score from Globals, and a trophy for scores of 8 to 10. Start buttons unlock as
 * Globals.LevelsComplete grows. A start click plays a sound, stops the camera's audio, records the
 * chosen level and has the camera's fadeinout component fade out. Update then counts down once per
 * frame, and at zero loadLevel opens that level's scene.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Levelchooser : MonoBehaviour
{
	public Texture2D imgHeader;

	public Texture2D imgLevel1;

	public Texture2D imgLevel2;

	public Texture2D imgLevel2Grey;

	public Texture2D imgLevel3;

	public Texture2D imgLevel3Grey;

	public Texture2D imgLevelHighlight;

	public Texture2D imgPokal10;

	public Texture2D imgPokal9;

	public Texture2D imgPokal8;

	public GUISkin customGUISkin;

	public GUISkin customGUISkinSecond;

	public GUIStyle chooserScreenStyle;

	public AudioClip Mouseclicksound;

	/// <summary>
	/// Set to 1 by any start click and never reset here; it gates the countdown in Update.
	/// </summary>
	private int endDisplayState;

	/// <summary>
	/// Frames to wait between a start click and the scene load.
	/// </summary>
	private int fadeCounter;

	/// <summary>
	/// Level picked by the most recent start click.
	/// </summary>
	private int level;

	public Levelchooser ()
	{
		fadeCounter = 50;
		level = 1;
	}

	public virtual void OnGUI ()
	{
		GUI.Label(new Rect(50, 350, 256, 90), "Land your motor plane on the terrain\nof the airfield (grass or tarmac).", chooserScreenStyle);
		GUI.Label(new Rect(325, 350, 256, 90), "Bigger is better!\nLand your passenger plane on the runway.", chooserScreenStyle);
		GUI.Label(new Rect(587, 350, 256, 90), "Do you have what it takes?\nLand on the aircraft carrier.", chooserScreenStyle);
		
		// A score of 0 counts as no saved result, so the best-score line is hidden; Titel.Start
		// fills these scores from PlayerPrefs.
		if(Globals.level1Score > 0)
			GUI.Label(new Rect(50, 400, 256, 90), RuntimeServices.op_Addition(
							RuntimeServices.op_Addition("Your personal best: ", Globals.level1Score),
							"/10"),
							chooserScreenStyle);
		if(Globals.level2Score > 0)
			GUI.Label(new Rect(325, 400, 256, 90), RuntimeServices.op_Addition(
							RuntimeServices.op_Addition("Your personal best: ", Globals.level2Score),
							"/10"),
							chooserScreenStyle);
		if(Globals.level3Score > 0)
			GUI.Label(new Rect(587, 400, 256, 90), RuntimeServices.op_Addition(
							RuntimeServices.op_Addition("Your personal best: ", Globals.level3Score),
							"/10"),
							chooserScreenStyle);

		// Level 1
		GUI.DrawTexture(new Rect(50, 100, 256, 248), imgLevel1);

		GUI.skin = customGUISkin;
		if(GUI.Button(new Rect(65, 440, 226, 29), "Start Level 1"))
		{
			doClickSound();
			Camera.main.audio.Stop();
			endDisplayState = 1;
			level = 1;
			Camera.main.GetComponent<fadeinout>().fadeOut();
		}

		// Level 2
		if(Globals.LevelsComplete >= 1)
		{
			// Level 2 unlocks once at least one level is complete; until then only the grey image
			// is drawn and there is no button.
			GUI.DrawTexture(new Rect(325, 100, 245, 248), imgLevel2);

			GUI.skin = customGUISkin;
			if(GUI.Button(new Rect(340, 440, 226, 29), "Start Level 2"))
			{
				doClickSound();
				Camera.main.audio.Stop();
				endDisplayState = 1;
				level = 2;
				Camera.main.GetComponent<fadeinout>().fadeOut();
			}
		}
		else
		{
			GUI.skin = customGUISkinSecond;
			GUI.DrawTexture(new Rect(325, 100, 245, 248), imgLevel2Grey);
		}

		// Level 3
		if(Globals.LevelsComplete >= 2)
		{
			// Level 3 needs a LevelsComplete of 2 or more.
			GUI.DrawTexture(new Rect(587, 100, 257, 248), imgLevel3);

			GUI.skin = customGUISkin;
			if(GUI.Button(new Rect(602, 440, 226, 29), "Start Level 3"))
			{
				doClickSound();
				Camera.main.audio.Stop();
				endDisplayState = 1;
				level = 3;
				Camera.main.GetComponent<fadeinout>().fadeOut();
			}
		}
		else
		{
			GUI.skin = customGUISkinSecond;
			GUI.DrawTexture(new Rect(587, 100, 257, 248), imgLevel3Grey);
		}

		// Drawn after the level images, so the header lies over them; the trophies below are drawn
		// later and sit on top of it.
		GUI.DrawTexture(new Rect(0, 0, 900, 500), imgHeader);
		
		// Scores
		if(Globals.level1Score == 10)
			GUI.DrawTexture(new Rect(40, 60, 119, 161), imgPokal10);

		// Each level has one trophy spot, with its own image for 10, 9 and 8; lower scores show no
		// trophy.
		if(Globals.level2Score == 10)
			GUI.DrawTexture(new Rect(305, 60, 119, 161), imgPokal10);

		if(Globals.level3Score == 10)
			GUI.DrawTexture(new Rect(567, 60, 119, 161), imgPokal10);

		if(Globals.level1Score == 9)
			GUI.DrawTexture(new Rect(40, 60, 119, 161), imgPokal9);

		if(Globals.level2Score == 9)
			GUI.DrawTexture(new Rect(305, 60, 119, 161), imgPokal9);

		if(Globals.level3Score == 9)
			GUI.DrawTexture(new Rect(567, 60, 119, 161), imgPokal9);

		if(Globals.level1Score == 8)
			GUI.DrawTexture(new Rect(40, 60, 119, 161), imgPokal8);

		if(Globals.level2Score == 8)
			GUI.DrawTexture(new Rect(305, 60, 119, 161), imgPokal8);

		if(Globals.level3Score == 8)
			GUI.DrawTexture(new Rect(567, 60, 119, 161), imgPokal8);
	}

	public virtual void Update ()
	{
		if(endDisplayState == 1)
		{
			// Example: after a click with fadeCounter at 50, the scene loads on the 50th following
			// Update. Clicking another start button in the meantime changes level but does not
			// restart the count.
			fadeCounter = checked(fadeCounter - 1);
			if(fadeCounter == 0)
			{
				loadLevel();
			}
		}
	}

	public virtual void loadLevel ()
	{
		// These are separate ifs; a level value other than 1, 2 or 3 loads nothing.
		if(level == 1)
		{
			Application.LoadLevel("FieldScene");
		}
		if(level == 2)
		{
			Application.LoadLevel("AirportScene");
		}
		if(level == 3)
		{
			Application.LoadLevel("SeaScene");
		}
	}

	public virtual void doClickSound ()
	{
		playSound(Mouseclicksound, Camera.main.transform.position, 1);
	}

	/// <summary>
	/// Uses AudioSource.PlayClipAtPoint, so this object needs no AudioSource of its own.
	/// </summary>
	public virtual void playSound (AudioClip clip, Vector3 position, float volume)
	{
		AudioSource.PlayClipAtPoint(clip, position);
	}

	public virtual void Main ()
	{
		chooserScreenStyle.alignment = TextAnchor.UpperCenter;
		chooserScreenStyle.normal.textColor = Color.white;
	}
}
