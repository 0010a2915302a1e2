/*
 * Drives Game.Run with command scripts and checks the reported lines, what the last frame drew,
 * objects found by name, the Globals statics and the prefs file. Start resets statics and output
 * and then loads a scene, while Go plays more commands in the loaded one. Each test object has its
 * own temporary prefs file, so saved progress carries across Start calls within a test, as across
 * real restarts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// Each test starts the program anew at the scene where its job starts and plays the commands that
// example/ reads, through the scenes that example/ builds.
public class Jobs
{
	/// <summary>
	/// GetTempFileName creates an empty file, so Saved reads an empty string and PlayerPrefs finds
	/// no keys until the game writes one.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	readonly StringBuilder output = new StringBuilder();

	// A new start of the program: statics as at a start, progress as saved in the prefs file.
	string Start (string scene, string commands)
	{
		// PlayerPrefs reads the variable on every access, so all later reads and writes use this
		// test's file.
		Environment.SetEnvironmentVariable("CRASHLANDER_PREFS", prefs);
		Globals.LevelsComplete = Globals.level1Score = Globals.level2Score = Globals.level3Score = 0;
		Globals.level1Cam = Globals.level2Cam = Globals.level3Cam = "cam1";
		output.Clear();
		// Scene loads, sounds, prints and screen changes all land in the buffer that Start and Go
		// return.
		Host.Report = line => output.AppendLine(line);
		return Go(commands, scene);
	}

	/// <summary>
	/// With scene null, Run loads nothing and continues with the objects already there; the result
	/// is the whole buffer since Start, so a check also sees earlier calls' lines.
	/// </summary>
	string Go (string commands, string scene = null)
	{
		Game.Run(new StringReader(commands), scene);
		return output.ToString();
	}

	/// <summary>
	/// Host clears GUI.drawn before each OnGUI pass, so this holds only the last frame's drawing,
	/// one entry a line.
	/// </summary>
	static string Screen => string.Join("\n", GUI.drawn);

	string Saved => File.ReadAllText(prefs);

	/// <summary>
	/// Null once the plane is destroyed, since Host.Remove takes it out of the list that Find
	/// searches.
	/// </summary>
	static GameObject Plane => GameObject.Find("PlanePhantasy");

	static Xscript Flight => GameObject.Find("XScriptholder").GetComponent<Xscript>();

	/// <summary>
	/// 110 frames, 2.2 s at 0.02 s a frame, before a test's flight inputs.
	/// </summary>
	const string Flying = "wait 110\n";

	/// <summary>
	/// One frame to draw the title, the click, then 51 frames until the chooser loads at the end of
	/// a frame and one more for its first OnGUI.
	/// </summary>
	const string ToChooser = "wait 1\nclick Start Game\nwait 52";

	// From a touchdown until the plane has slowed to a stop and the end screen shows.
	const string ToEndScreen = "wait 3160\n";

	[Fact]
	public void Title_screen_opens_and_closes_instruction_and_credits ()
	{
		Start("Titel", "wait 1");
		Assert.Contains("[Start Game]\n[Instruction]\n[Credits]", Screen);
		Go("click Instruction\nwait 1");
		Assert.Contains("You control your plane with your mouse.", Screen);
		Go("click Close\nwait 1\nwait 1\nclick Credits\nwait 1");
		Assert.DoesNotContain("You control your plane", Screen);
		Assert.Contains("'Crashlander' is the 3D-remake", Screen);
	}

	[Fact]
	public void Title_screen_reads_saved_progress ()
	{
		File.WriteAllText(prefs, "CrashlanderLevelsComplete=2\nCrashlanderLevel1Score=9\nCrashlanderLevel3Cam=cam3\n");
		string said = Start("Titel", "wait 1");
		Assert.Contains("Levels completed: 2\n", said);
		Assert.Contains("CrashlanderLevel1Score: 9\n", said);
		Assert.Contains("CrashlanderLevel3Cam: cam3\n", said);
		Assert.Equal((2, 9, "cam3"), (Globals.LevelsComplete, Globals.level1Score, Globals.level3Cam));
	}

	[Fact]
	public void Saved_progress_is_read_only_where_a_value_was_saved ()
	{
		File.WriteAllText(prefs, "CrashlanderLevel2Score=0\n");
		string said = Start("Titel", "wait 1");
		// A key saved as 0 is expected to count as missing: no Score or Cam line, and the defaults
		// stay.
		Assert.Contains("No value found", said);
		Assert.DoesNotContain("Score:", said);
		Assert.DoesNotContain("Cam:", said);
		Assert.Equal((0, 0, "cam1"), (Globals.LevelsComplete, Globals.level2Score, Globals.level1Cam));
	}

	[Fact]
	public void Start_game_fades_out_and_opens_the_level_chooser_50_frames_later ()
	{
		Start("Titel", "wait 50");
		// Alpha rounds to 0 at three decimals after the fade-in; 50 frames after the click it is
		// near opaque, yet the load only comes in frame 51.
		Assert.Equal(0, GUI.color.a, 3);
		string said = Go("click Start Game\nwait 50");
		Assert.True(GUI.color.a > 0.9F);
		Assert.DoesNotContain("scene: LevelChooser", said);
		Assert.Contains("scene: LevelChooser", Go("wait 1"));
	}

	[Fact]
	public void Level_chooser_offers_the_levels_completed_and_shows_the_best_score ()
	{
		File.WriteAllText(prefs, "CrashlanderLevelsComplete=1\nCrashlanderLevel1Score=9\n");
		Start("Titel", ToChooser);
		Assert.Contains("Your personal best: 9/10", Screen);
		// The trophy shows as the placeholder named after its field, as Add names them.
		Assert.Contains("<imgPokal9>", Screen);
		Assert.Contains("[Start Level 2]", Screen);
		Assert.DoesNotContain("[Start Level 3]", Screen);
		Assert.Contains("<imgLevel3Grey>", Screen);
		Assert.Contains("scene: AirportScene", Go("click Start Level 2\nwait 51"));
	}

	[Fact]
	public void Levels_unlock_after_two_completed_and_trophies_go_to_8_9_10 ()
	{
		Start("Titel", ToChooser);
		Assert.DoesNotContain("[Start Level 2]", Screen);
		File.WriteAllText(prefs, "CrashlanderLevelsComplete=2\nCrashlanderLevel1Score=8\nCrashlanderLevel2Score=7\nCrashlanderLevel3Score=10\n");
		Start("Titel", ToChooser);
		Assert.Contains("[Start Level 2]", Screen);
		Assert.Contains("[Start Level 3]", Screen);
		// Only scores 8 to 10 draw a trophy, here level 3's before level 1's; level 2's 7 draws
		// none.
		Assert.Equal(new[] { "<imgPokal10>", "<imgPokal8>" }, GUI.drawn.Where(d => d.StartsWith("<imgPokal")));
		Assert.Contains("scene: SeaScene", Go("click Start Level 3\nwait 51"));
	}

	[Fact]
	public void The_plane_flies_banks_and_turns_with_the_mouse_under_the_camera ()
	{
		Start("FieldScene", Flying);
		Vector3 start = Plane.transform.position;
		float rotor = GameObject.Find("Rotor").transform.localEulerAngles.z;
		Go("mouse 5\nwait 1");
		Assert.Equal(10, Plane.transform.localEulerAngles.z);
		Assert.Equal(-179.7F, Flight.flightdirection, 3);
		Go("key left\nwait 1");
		Assert.Equal(8, Plane.transform.localEulerAngles.z);
		Assert.True(Plane.transform.position.z > start.z);
		// Two frames have passed since the first reading, so the rotor turns 34 degrees a frame; %
		// 360 matches the 0..360 reading.
		Assert.Equal((rotor + 68) % 360, GameObject.Find("Rotor").transform.localEulerAngles.z);
		Assert.Same(Plane.transform, GameObject.Find("Main Camera").GetComponent<SmoothLookAt>().target);
		Assert.NotEqual(0, GameObject.Find("Main Camera").transform.localEulerAngles.y);
		Assert.Contains("Press 'R' to restart", Screen);
	}

	[Fact]
	public void Bank_is_held_within_maxangle_and_heading_within_180 ()
	{
		Start("FieldScene", Flying + "mouse 100\nwait 1\nkey right\nwait 1");
		// Both banks are capped at 60; -60 reads back as 300 because (-60 % 360 + 360) % 360 =
		// 300.
		Assert.Equal(60, Plane.transform.localEulerAngles.z);
		Go("mouse -100\nwait 1\nkey left\nwait 1");
		Assert.Equal(300, Plane.transform.localEulerAngles.z);
		for (int frame = 0; frame < 400; frame++)
		{
			Go("wait 1");
			// Checked each frame for 400 frames of full bank, so the heading must wrap rather than
			// grow.
			Assert.InRange(Flight.flightdirection, -180, 180);
		}
	}

	[Fact]
	public void Full_speed_pitches_up_and_back_with_the_afterburner_following ()
	{
		string said = Start("FieldScene", Flying + "key space\nwait 45");
		Assert.Contains("sound: AfterBurnerAudioclip", said);
		// 45 frames of full speed give 45 degrees of pitch, and 49 more bring it back to 0.
		Assert.Equal(45, Plane.transform.localEulerAngles.x);
		Assert.Equal(Plane.transform.position, GameObject.Find("AfterBurner(Clone)").transform.position);
		Go("wait 49");
		Assert.Equal(0, Plane.transform.localEulerAngles.x);
		Go("touch PlanePhantasy DeckCollider\nwait 1");
		Assert.Null(GameObject.Find("AfterBurner(Clone)"));
	}

	[Fact]
	public void Camera_views_are_chosen_saved_per_level_and_used_at_the_next_start ()
	{
		string said = Start("FieldScene", Flying + "button 1\nwait 1");
		Assert.Contains("Current Cam: cam2", said);
		Assert.True(GameObject.Find("airplaneCam").active);
		Go("key 3\nwait 1");
		Assert.True(GameObject.Find("towerCam").active);
		Assert.False(GameObject.Find("airplaneCam").active);
		Assert.Contains("CrashlanderLevel1Cam=cam3", Saved);
		Go("key r\nwait 101");
		Assert.True(GameObject.Find("towerCam").active);
	}

	[Fact]
	public void Right_click_cycles_the_views_and_skips_cam2_after_a_failure ()
	{
		string said = Start("SeaScene", Flying + "button 1\nwait 1\nbutton 1\nwait 1\nbutton 1\nwait 1");
		Assert.Contains("Current Cam: cam2\nCurrent Cam: cam3\nCurrent Cam: cam1\n", said);
		Assert.Equal("CrashlanderLevel3Cam=cam1\n", Saved);
		said = Go("touch F16 Sea\nwait 1\nbutton 1\nwait 1\nkey 2\nwait 1");
		// After the sea failure, the right click goes straight to cam3 and key 2 prints nothing;
		// neither is saved, so level 3 stays cam1.
		Assert.EndsWith("Current Cam: cam3\n", said);
		Assert.Equal(("cam1", "cam1"), (Globals.level3Cam, Globals.level1Cam));
	}

	[Fact]
	public void A_touchdown_on_the_deck_scores_and_saves_the_progress ()
	{
		Start("FieldScene", Flying + "touch PlanePhantasy DeckCollider\nwait 101");
		// 101 frames after touchdown; the 3059 below complete ToEndScreen's 3160.
		Assert.Equal(2.9F, Flight.flightSpeed, 3);
		string said = Go("wait 3059");
		Assert.Contains("sound: PlaneTires", said);
		Assert.Contains("Great job!\n10 points for an epic landing!", Screen);
		Assert.Contains("<pokal10big>", Screen);
		Assert.Contains("sound: winSound", said);
		Assert.Equal("CrashlanderLevelsComplete=1\nCrashlanderLevel1Score=10\n", Saved);
		Assert.Equal((1, 10), (Globals.LevelsComplete, Globals.level1Score));
		// From 60, losing 20 degrees a second, 0.4 a frame, the zoom reaches 20 after 100 frames
		// and stops.
		Assert.Equal(20, GameObject.Find("Main Camera").GetComponent<Camera>().fieldOfView, 3);
		Start("FieldScene", Flying);
		// The new ZoomInWhenNeeded's Start clears the static zoomIn, so the fresh camera stays at
		// 60.
		Assert.Equal(60, GameObject.Find("Main Camera").GetComponent<Camera>().fieldOfView);
		Go("touch PlanePhantasy Floor\n" + ToEndScreen);
		Assert.Contains("You failed!\nYou missed the runway?", Screen);
	}

	[Fact]
	public void Score_is_rounded_never_below_1_and_only_a_better_one_is_saved ()
	{
		File.WriteAllText(prefs, "CrashlanderLevelsComplete=2\nCrashlanderLevel1Score=9\n");
		Start("Titel", "wait 1");
		// A bank from mouse 0.016 is expected to score 8; after the restart, 0.0785 scores no
		// lower than 1, shows no trophy and saves nothing, since 9 is better.
		Go(Flying + "mouse 0.016\nwait 1\ntouch PlanePhantasy DeckCollider\n" + ToEndScreen, "FieldScene");
		Assert.Contains("Great job!\n8 points for an epic landing!", Screen);
		Assert.Contains("<pokal8big>", Screen);
		Go("key r\nwait 1\n" + Flying + "mouse 0.0785\nwait 1\ntouch PlanePhantasy DeckCollider\n" + ToEndScreen);
		Assert.Contains("Great job!\n1 points for this landing!", Screen);
		Assert.DoesNotContain("<pokal", Screen);
		Assert.Equal("CrashlanderLevelsComplete=2\nCrashlanderLevel1Score=9\n", Saved);
	}

	[Fact]
	public void Damage_comes_from_bank_and_pitch_doubled_on_terrain_and_too_much_explodes ()
	{
		// Mouse 2.5 gives 5 damage on the deck and 10 on terrain; 12 frames of full speed give 26,
		// 8 frames give 0.
		Assert.Contains("Damage: 5 Collided with DeckCollider", Start("FieldScene", Flying + "mouse 2.5\nwait 1\ntouch PlanePhantasy DeckCollider\nwait 1"));
		Assert.Contains("Damage: 10 Collided with Terrain", Start("FieldScene", Flying + "mouse 2.5\nwait 1\ntouch PlanePhantasy Terrain\nwait 1"));
		Assert.Contains("Damage: 26 Collided with Terrain", Start("FieldScene", Flying + "key space\nwait 12\ntouch PlanePhantasy Terrain\nwait 1"));
		Assert.Contains("Damage: 0 Collided with Terrain", Start("FieldScene", Flying + "key space\nwait 8\ntouch PlanePhantasy Terrain\nwait 1"));
		// Mouse 9.5 leaves the plane damaged and gone within 30 frames; a bank of 10.5 either way
		// explodes at once.
		string said = Start("FieldScene", Flying + "mouse 9.5\nwait 1\ntouch PlanePhantasy DeckCollider\nwait 30");
		Assert.Contains("DAMAGED...", said);
		Assert.Null(Plane);
		foreach (string bank in new[] { "10.5", "-10.5" })
		{
			said = Start("FieldScene", Flying + "mouse " + bank + "\nwait 1\ntouch PlanePhantasy DeckCollider\nwait 1");
			Assert.Contains("Explosion! Collided with DeckCollider in bad angle...", said);
		}
	}

	[Fact]
	public void A_crash_explodes_the_plane_and_the_wreck_breaks_up ()
	{
		string said = Start("FieldScene", Flying + "mouse 15\nwait 1\ntouch PlanePhantasy Terrain\nwait 1");
		Assert.Contains("Explosion! Collided with Terrain in bad angle...", said);
		Assert.Null(Plane);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		// The explosion force is expected to leave the debris moving upward.
		Assert.True(GameObject.Find("Debris").rigidbody.velocity.y > 0);
		Go("wait 55");
		Assert.Contains("Ouch! You failed!\nYou crashed your plane?", Screen);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
		// Host removes children with their parent, so Debris survives only if the wreck has let go
		// of its children first.
		Go("wait 50");
		Assert.Null(GameObject.Find("ExplodingF16(Clone)"));
		Assert.NotNull(GameObject.Find("Debris"));
	}

	[Fact]
	public void At_sea_the_plane_splashes_the_carrier_sounds_its_sirene_and_debris_splashes_or_blows_up_jets ()
	{
		Start("SeaScene", "wait 1");
		float[] flashes = Enumerable.Range(0, 25).Select(_ => { Go("wait 1"); return GameObject.Find("Light").GetComponent<Light>().intensity; }).ToArray();
		Assert.Contains(0, flashes);
		Assert.Contains(flashes, f => f > 2);
		string said = Go(Flying + "touch F16 Sea\nwait 1");
		Assert.Contains("Spritzer!", said);
		Assert.Contains("sound: sirene", said);
		Assert.NotNull(GameObject.Find("Spritzer(Clone)"));
		Go("touch Debris F16OnDeck\nwait 1");
		Assert.Null(GameObject.Find("F16OnDeck"));
		Go("touch Debris Sea\nwait 1");
		Assert.NotNull(GameObject.Find("SpritzerSmall(Clone)"));
		Start("SeaScene", "touch F16OnDeck Sea\nwait 1");
		Assert.Null(GameObject.Find("F16OnDeck"));
		Assert.NotNull(GameObject.Find("Spritzer(Clone)"));
		said = Go(Flying + "touch F16 AircraftCarrier\nwait 1");
		Assert.Contains("Explosion! Collided with AircraftCarrier", said);
	}

	[Fact]
	public void Flying_off_the_radar_fails ()
	{
		string said = Start("FieldScene", "wait 650");
		Assert.Contains("Out of Radar!!", said);
		Assert.Contains("You're out of range\nof the radar!", Screen);
	}

	[Fact]
	public void Out_of_radar_also_above_a_height_of_100 ()
	{
		Start("FieldScene", Flying);
		// Holds space one frame at a time, at most 600, until the first Out of Radar line.
		for (int frame = 0; frame < 600 && !output.ToString().Contains("Out of Radar!!"); frame++)
			Go("key space\nwait 1");
		Assert.Contains("Out of Radar!!", output.ToString());
		Assert.True(Plane.transform.position.y > 100);
		Assert.True(Plane.transform.position.z < 200);
	}

	[Fact]
	public void The_end_screen_buttons_and_r_load_the_next_scene ()
	{
		string crashed = Flying + "mouse 15\nwait 1\ntouch PlanePhantasy Terrain\nwait 51\n";
		// Split count: the first load and the Try Again reload each print one scene line.
		Assert.Equal(2, Start("FieldScene", crashed + "click Try Again\nwait 51").Split("scene: FieldScene").Length - 1);
		Assert.Contains("scene: Titel", Start("FieldScene", crashed + "click Main Menu\nwait 51"));
		Assert.Contains("scene: LevelChooser", Start("FieldScene", Flying + "touch PlanePhantasy DeckCollider\n" + ToEndScreen + "click Level Selector\nwait 51"));
		// The output ends with the reload, so R reloads at the end of the frame it is pressed in.
		Assert.EndsWith("scene: FieldScene\n", Start("FieldScene", "wait 20\nkey r\nwait 1"));
	}
}
