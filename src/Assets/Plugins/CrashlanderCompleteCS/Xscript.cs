/*
 * Flies and scores one jet in a carrier-landing game, driven from FixedUpdate, collision callbacks
 * and OnGUI. Each physics step reads keyboard and mouse input into a bank angle, turns bank into a
 * heading change, and pushes the plane's rigidbody with lift and forward forces. A collision
 * reported to jetCollision stops the engine and then splashes, explodes or damages the plane. The
 * plane then slows to zero speed, and after a countdown it is judged a success only if its last
 * damaging contact was the deck. OnGUI draws the altimeter, radar and end screen, raises the
 * out-of-radar failure, and fades out to the next scene through loadLevel; the camera choice is
 * saved per level in PlayerPrefs and Globals and restored when the start countdown ends.
 */
using UnityEngine;

[System.Serializable] 

public partial class Xscript : MonoBehaviour 
{
    /// <summary>
    /// Selects which PlayerPrefs keys, Globals fields, scene names and level end handlers are used;
    /// only 1, 2 and 3 are handled.
    /// </summary>
    public int level = 1;

    public GameObject airplane;

    /// <summary>
    /// Start coordinates that Main writes to the airplane, one axis at a time.
    /// </summary>
    public int startPosX = 0;

    public int startPosY = 23;

    public int startPosZ = -100;


    /// <summary>
    /// Degrees of bank added or removed per physics step while an arrow key is held.
    /// </summary>
    public int rotationSpeed = 2;
    /// <summary>
    /// Scales the heading change and both force pushes; once the engine stops it falls by
    /// flightspeedReduce each step until it reaches exactly 0.
    /// </summary>
    public float flightSpeed = 3;
    public float flightspeedReduce = 0.001f;

    /// <summary>
    /// World units per radar pixel; with 5, a plane 200 units from the landing point sits 40 pixels
    /// from the radar centre, which is the out-of-range limit.
    /// </summary>
    public int radarFactor = 5;

    /// <summary>
    /// landingLevel only feeds the airfield needle on the altimeter; landingX and landingZ shift
    /// the radar so the landing point is its centre.
    /// </summary>
    public float landingLevel = 0;
    public float landingX = 0;
    public float landingZ = 0;
    /// <summary>
    /// Largest bank, in degrees either way, at which a deck touch plays the tyre sound and does not
    /// explode the plane.
    /// </summary>
    public int maxLandingAngle = 20;

    /// <summary>
    /// Captured when a success is decided and written back every step, so the landed plane cannot
    /// drift.
    /// </summary>
    private float endposX;
    private float endposZ;


    /// <summary>
    /// Set by addDamage from the last damaging contact and read once when the success countdown
    /// ends.
    /// </summary>
    private bool onDeck = false;

    /// <summary>
    /// Damage above this explodes the plane; on success the score comes from the damage still left
    /// under it.
    /// </summary>
    public int maxDamage = 500;
    private float damageCounter = 0;

    public float ascendingforce = 3;

    public Transform Spritzer;
    public Transform Explosion;

    public Transform ExplodingF16;

    public Transform AfterBurner;
    /// <summary>
    /// Heading in degrees, kept within -180..180; Main starts it at 180.
    /// </summary>
    public float flightdirection = 0;
    /// <summary>
    /// Bank in degrees, held within ±maxangle by the mouse clamp in FixedUpdate.
    /// </summary>
    private float flightangle = 0;
    public int maxangle = 60;
    public bool engineRuns = true;
    private int reStarts = 3;
    /// <summary>
    /// Climb-burst stage: 0 pitches up, 1 to 4 hold, 5 pitches back down.
    /// </summary>
    private int reStartPhase = 0;
    private bool reStart = false;
    /// <summary>
    /// Half the current climb pitch, added to lift while a burst runs.
    /// </summary>
    private float reStartZForce = 0;
    private float reStartXAngle = 0;
    public int maxRestartAngle = 45;

    /// <summary>
    /// Number of OnGUI calls after showEnd is set before the end screen is drawn.
    /// </summary>
    private int finishedGameCounter=50;
    private bool failed = false;
    /// <summary>
    /// Physics steps to wait before control is given and the saved camera is restored.
    /// </summary>
    public int startGameCounter = 100;
    private bool gameStarted = false;
    /// <summary>
    /// OnGUI calls between pressing an end-screen button and loading the next scene.
    /// </summary>
    private int fadeCounter = 50;
    /// <summary>
    /// 0 shows the end screen, 1 reloads or opens the level chooser, 2 returns to the title scene.
    /// </summary>
    private int endDisplayState = 0;
    /// <summary>
    /// Steps the plane must sit at zero speed before the landing is judged.
    /// </summary>
    private int successCounter = 100;
    private bool success = false;
    private bool showEnd = false;
    private bool jetCrashed = false;
    private bool winSoundPlayed = false;
    private bool outOfSight = false;
	
	public AudioClip AfterBurnerAudioclip;
	
	public Texture2D endScreenTexture;
	public Texture2D endScreenTextureTop;
	public Texture2D endScreenTextureFlop;
	public Texture2D instrumentsTexture;
	public Texture2D altitudeTexture;
	public Texture2D altAirfieldTexture;
	public Texture2D jetRadarTexture;
	public Texture2D radarGlow;
	public Texture2D gameHeader;
	public Texture2D pokal8big;
	public Texture2D pokal9big;
	public Texture2D pokal10big;
	
	public GameObject airplaneCam;
	public GameObject towerCam;
	
	/// <summary>
	/// Compared against "cam1", "cam2" and "cam3" to pick the camera cycle and where sounds play.
	/// </summary>
	private string currentCam = "cam1";
	public GUISkin customGUISkin;
	
	/// <summary>
	/// When true, loadLevel opens the level chooser instead of reloading the current level.
	/// </summary>
	private bool showChooser = false;

	public GUIStyle endScreenStyle;
	public GUIStyle hintStyle;
	
	/// <summary>
	/// Instrument values are cached here so they freeze once the end screen is shown.
	/// </summary>
	private float plane_alt = 0;
	private float plane_x = 0;
	private float plane_z = 0;
	private float plane_rot = 0;

	/// <summary>
	/// Trophy size on the end screen; pokalCounter2 counts how long the trophy holds at full size.
	/// </summary>
	private float pokalCounter = 1;
	private float pokalCounter2 = 0;
	
	private float RadarGlowRotateValue = 0;
	
	public AudioClip Mouseclicksound;	
    public AudioClip CatchGround;
    public AudioClip PlaneTires;
	public AudioClip winSound;
	
	/// <summary>
	/// A right click cycles the camera, and the bank is written to the z rotation every frame while
	/// the plane still flies.
	/// </summary>
	public virtual void Update () {
	    if(Input.GetMouseButtonDown(1)){
			switchCamView();
		}
		if(!jetCrashed && engineRuns == true)
		{
		    Vector3 angles = airplane.transform.localEulerAngles;
		    angles.z = flightangle;
		    airplane.transform.localEulerAngles = angles;
		}
	}
	
	/// <summary>
	/// Points the main camera's SmoothLookAt at the plane; FixedUpdate repeats this every step once
	/// the countdown ends.
	/// </summary>
	public virtual void initiateJet(){
		if(!jetCrashed)
			Camera.main.GetComponent<SmoothLookAt>().target = airplane.transform;
    }
	
	public virtual void FixedUpdate ()
	{
	    // GetKey stays true while a key is held, so the choice is stored every step the key is
	    // down; key 2 is ignored after a failure.
	    if(Input.GetKey("1")){
			setCam("cam1");
			if(level==1){
                PlayerPrefs.SetString("CrashlanderLevel1Cam", "cam1");
                Globals.level1Cam = "cam1";
			}
			if(level==2){
                PlayerPrefs.SetString("CrashlanderLevel2Cam", "cam1");
                Globals.level2Cam = "cam1";
			}
			if(level==3){
                PlayerPrefs.SetString("CrashlanderLevel3Cam", "cam1");
                Globals.level3Cam = "cam1";
			}
		}
		if(Input.GetKey("2") && !failed){
			setCam("cam2");
			if(level==1){
                PlayerPrefs.SetString("CrashlanderLevel1Cam", "cam2");
                Globals.level1Cam = "cam2";
			}
			if(level==2){
                PlayerPrefs.SetString("CrashlanderLevel2Cam", "cam2");
                Globals.level2Cam = "cam2";
			}
			if(level==3){
                PlayerPrefs.SetString("CrashlanderLevel3Cam", "cam2");
                Globals.level3Cam = "cam2";
			}
		}
		if(Input.GetKey("3")){
			setCam("cam3");
			if(level==1){
                PlayerPrefs.SetString("CrashlanderLevel1Cam", "cam3");
                Globals.level1Cam = "cam3";
			}
			if(level==2){
                PlayerPrefs.SetString("CrashlanderLevel2Cam", "cam3");
                Globals.level2Cam = "cam3";
			}
			if(level==3){
                PlayerPrefs.SetString("CrashlanderLevel3Cam", "cam3");
                Globals.level3Cam = "cam3";
			}
		}
		// R reloads the current level, because showChooser is cleared first.
		if(Input.GetKey("r")){
			showChooser = false;
            loadLevel();
		}
		if(!jetCrashed){
		    //FIRSTPHASE: Wait till everything is loaded...
		    //wait...
		    if(startGameCounter>0){
				startGameCounter -= 1;
				// When the countdown reaches zero, the camera saved for this level is restored.
				if(startGameCounter==0){
				    if(level==1)
                        setCam(Globals.level1Cam);
                    if(level==2)
                        setCam(Globals.level2Cam);
                    if(level==3)
                        setCam(Globals.level3Cam);
				}
			}
			
			if(startGameCounter==0){
			    initiateJet();
                gameStarted = true;
			}
			
			if(Input.GetKey(KeyCode.LeftArrow) && reStart == false && gameStarted == true && engineRuns == true){
				// The check comes before the change, but the mouse clamp further down pulls any
				// overshoot back to ±maxangle.
				if(!(flightangle <= 0-maxangle))
				    flightangle -= rotationSpeed;
			}
			
			if(Input.GetKey(KeyCode.RightArrow) && reStart == false && gameStarted == true  && engineRuns == true){
				if(!(flightangle >= maxangle))
				    flightangle += rotationSpeed;
			}
			//jump aka restart
			if(startGameCounter==0){
			    // Space or left mouse starts one climb burst at a time, spawning the afterburner
			    // and playing its sound.
			    if(Input.GetKey(KeyCode.Space) || Input.GetMouseButton(0)){
			        if(gameStarted == true  && engineRuns == true  && !outOfSight && reStart == false){
						reStart = true;
						reStartPhase = 0;
						print("Airplane: "+airplane.transform.rotation);

						Instantiate(this.AfterBurner, airplane.transform.position, airplane.transform.rotation);
						AudioSource.PlayClipAtPoint(AfterBurnerAudioclip, airplane.transform.position);
					}
			    }
			    if(engineRuns == true && !outOfSight){
					// Mouse X adds 2 degrees of bank per unit; when the engine is off or the plane
					// is out of sight, the bank is reset to 0.
					flightangle += Input.GetAxis ("Mouse X") * 2;
    				if(!(flightangle <= maxangle))
    				    flightangle = maxangle;
    				if(!(flightangle >= 0-maxangle))
    					flightangle = 0-maxangle;
				}else{
				    flightangle=0;
				}
			}
			//FLIGHTDIR
			flightdirection += flightangle/40*(flightSpeed/2.5f);
			//FLIGHTDIR: 180 to -180
			if(!(flightdirection <= 180))
			    flightdirection -= 360;
		    // Wraps the heading, for example 181 becomes -179 and -181 becomes 179.
		    if(!(flightdirection >= -180))
		        flightdirection += 360;
		    if(!jetCrashed && engineRuns == true)
		    {
		        Vector3 angles = airplane.transform.localEulerAngles;
		        angles.y = flightdirection;
		        airplane.transform.localEulerAngles = angles;
		    }
			//RESTART!
			if(reStart == true){
				// maxRestartAngle/30 is integer division, so with 45 the pitch rises 1 degree per
				// step up to 45, holds while the phase counts to 5, then falls back to 0 and ends
				// the burst.
				if(reStartPhase == 0 && !(reStartXAngle >= maxRestartAngle)){
					reStartXAngle += maxRestartAngle/30;
					if(!(reStartXAngle < maxRestartAngle))
						reStartPhase = 1;
				}
				if(reStartPhase > 0 && reStartPhase < 5){
					reStartPhase += 1;
				}
				if(reStartPhase == 5 && !(reStartXAngle <= 0)){
					reStartXAngle -= maxRestartAngle/30;
					if(!(reStartXAngle > 0))
					{
						reStartXAngle=0;
						reStartPhase = 0;
						reStart = false;
					}
				}
				if(!jetCrashed)
				{
				    Vector3 angles = airplane.transform.localEulerAngles;
				    angles.x = reStartXAngle;
				    airplane.transform.localEulerAngles = angles;
				}
				// At the peak pitch of 45 this adds 22.5 to the lift force.
				reStartZForce = reStartXAngle / 2;
			}
			//SLOW DOWN
			
			
			if(!engineRuns){
				if(flightSpeed>0)
					flightSpeed=flightSpeed-flightspeedReduce;
				// The clamp makes the speed exactly 0, which the equality test below relies on;
				// with 3 and 0.001 this takes about 3000 steps.
				if(flightSpeed<0)
					flightSpeed=0;
			}
			//SUCCESS???
			if(!engineRuns && flightSpeed == 0){
				// The counter passes zero only once, so the result is decided a single time even
				// though it keeps counting down.
				successCounter-=1;
				if(successCounter == 0){
					if(onDeck == true)
						success = true;
					else
						failed = true;
					ZoomInWhenNeeded.zoomIn = true;
					endposX = airplane.transform.position.x;
					endposZ = airplane.transform.position.z;
					showEndSuccess();
					}
			}
			//on deck...success...
			if(success==true){
				// Pins x and z to the captured end position while still letting y change.
				Vector3 endPos = airplane.transform.position;
				endPos.x=endposX;
				airplane.transform.position = endPos;
				endPos = airplane.transform.position;
				endPos.z=endposZ;
				airplane.transform.position = endPos;
			}
			//POSITION
			if(engineRuns == true){
				// Example: ascendingforce 3 at speed 3 gives lift 9; a 30 degree bank splits it
				// into 7.79 up and 4.5 sideways.
				float forceY = ascendingforce*flightSpeed + reStartZForce;
				
				float forceY2 = forceY*Mathf.Cos((flightangle-0)/180*Mathf.PI);
				float forceX = forceY*Mathf.Sin((flightangle-0)/180*Mathf.PI);

				// The sideways part is turned by the heading; forceZ is passed as the x component
				// and forceX2 as the z component.
				float forceZ = 0-forceX*Mathf.Cos((flightdirection-90)/180*Mathf.PI);
				float forceX2 = forceX*Mathf.Sin((flightdirection-90)/180*Mathf.PI);
				airplane.rigidbody.AddForce(forceZ,forceY2,forceX2);
				
				
				// Forward push of 10 times speed along the heading; at heading 180 and speed 3
				// this is (0, 0, 30).
				float forceZf = 10*(0-flightSpeed*Mathf.Cos((flightdirection-90)/180*Mathf.PI));
				float forceXf = 10*(flightSpeed*Mathf.Sin((flightdirection-90)/180*Mathf.PI));

				airplane.rigidbody.AddForce(forceZf,0,forceXf);
			}
		}
	}
	
	/// <summary>
	/// Cycles cam1 → cam2 → cam3 → cam1 and stores the choice only while not failed; after a
	/// failure cam1 goes straight to cam3, skipping the airplane camera.
	/// </summary>
	public virtual void switchCamView()
	{
		if(currentCam == "cam1"){
			if(!failed){setCam("cam2");
			if(level==1){
                PlayerPrefs.SetString("CrashlanderLevel1Cam", "cam2");
                Globals.level1Cam = "cam2";
			}
			if(level==2){
                PlayerPrefs.SetString("CrashlanderLevel2Cam", "cam2");
                Globals.level2Cam = "cam2";
			}
			if(level==3){
                PlayerPrefs.SetString("CrashlanderLevel3Cam", "cam2");
                Globals.level3Cam = "cam2";
			}
			} else setCam("cam3");
		} else {
			if(currentCam == "cam2"){setCam("cam3");
				if(!failed){if(level==1){
						PlayerPrefs.SetString("CrashlanderLevel1Cam", "cam3");
						Globals.level1Cam = "cam3";
				}
				if(level==2){
						PlayerPrefs.SetString("CrashlanderLevel2Cam", "cam3");
						Globals.level2Cam = "cam3";
				}
				if(level==3){
						PlayerPrefs.SetString("CrashlanderLevel3Cam", "cam3");
						Globals.level3Cam = "cam3";
				}
				
				}
			} else {setCam("cam1");
				if(!failed){if(level==1){
						PlayerPrefs.SetString("CrashlanderLevel1Cam", "cam1");
						Globals.level1Cam = "cam1";
				}
				if(level==2){
						PlayerPrefs.SetString("CrashlanderLevel2Cam", "cam1");
						Globals.level2Cam = "cam1";
				}
				if(level==3){
						PlayerPrefs.SetString("CrashlanderLevel3Cam", "cam1");
						Globals.level3Cam = "cam1";
				}
				
				}
			}
		}
		print("Current Cam: "+currentCam);
	}
	/// <summary>
	/// Moves off the airplane camera before failure paths destroy the plane.
	/// </summary>
	public virtual void switchAirplaneCam(){
		if(currentCam == "cam2")
            setCam("cam1");
	}
    public virtual void jetCollision  (GameObject collision)
	{
	    // Every call before a crash stops the engine, so even a clean touch starts the slow-down
	    // toward judging.
	    if(!jetCrashed){
			print("Collided with "+collision.name);
			engineRuns = false;
			Destroy(GameObject.Find("JetSmoke"));
			airplane.audio.Stop();
		    //SEA
			if(collision.name=="Sea"){
				print("Spritzer!");
				switchAirplaneCam();
				failed = true;
				jetCrashed = true;
				doSplash(airplane);
			}
			//GROUND & DECK
			if(collision.name=="DeckCollider" || collision.name=="Terrain" || collision.name=="Floor"){
				//GROUND OR DECK
		        if(collision.name == "DeckCollider" && !(flightangle >= maxLandingAngle) && !(flightangle <= 0-maxLandingAngle))
					doLandingSound();
				else
					doGroundSound();
				//DECK
				if(flightangle > maxLandingAngle || !(flightangle >= 0-maxLandingAngle)){
					print("Explosion! Collided with "+collision.name+" in bad angle...");
					switchAirplaneCam();
					failed = true;
					jetCrashed = true;
					doExplode(airplane);
				}
				// addDamage runs for deck, terrain and floor contacts whether or not the bank
				// explosion happened.
				addDamage(collision.name);
			} else {
			    if(collision.name != "Sea"){
					print("Explosion! Collided with "+collision.name);
					switchAirplaneCam();
					failed = true;
					jetCrashed=true;
					doExplode(airplane);
			    }
			}
			// The parked F16OnDeck object is also blown up when hit.
			if(collision.name=="F16OnDeck")
			    doExplode(collision);

		    ZoomInWhenNeeded.zoomIn = true;
			// Only levels 1 and 3 call a level component's failure handler before the end screen.
			if(failed == true){
				if(level==1)
					gameObject.GetComponent<Level1Specific>().doEndFunctionFailed();
				if(level==3)
					gameObject.GetComponent<Level3Specific>().doEndFunctionFailed();
				showEndFailed();	
			}
		}
	}
	
	public virtual void addDamage (object getObjName)
	{
		// Ignored once a success is decided. Roll is folded to its distance from level, so 350
		// counts as 10, and Terrain doubles each part.
		if(!success){
			float damageAdd = airplane.transform.localEulerAngles.z;
			print("Add from z: "+damageAdd);
			if(!(damageAdd <= 180))
				damageAdd = 360 - damageAdd;
			damageCounter += damageAdd;
			if(object.Equals(getObjName, "Terrain"))
				damageCounter += damageAdd;
				
			damageAdd = airplane.transform.localEulerAngles.x;
			// Pitch under 10 adds nothing, but 355 passes this test and then folds to 5.
			if(!(damageAdd >= 10))
				damageAdd = 0;
			print("Add from x: "+damageAdd);
			if(!(damageAdd <= 180))
				damageAdd = 360 - damageAdd;
			damageCounter += damageAdd;
			if(object.Equals(getObjName, "Terrain")){
				damageCounter += damageAdd;
			}
			print("Damage: "+damageCounter+" Collided with "+getObjName);
			// Damage above maxDamage explodes the plane and fails the level.
			if(!(damageCounter <= maxDamage)){
				print("DAMAGED...");
				switchAirplaneCam();
				failed = true;
				jetCrashed = true;
				doExplode(airplane);
				showEndFailed();
			}
			// Only the latest contact counts, so touching the deck and then the terrain leaves
			// onDeck false.
			if(object.Equals(getObjName, "DeckCollider"))
				onDeck = true;
			else
				onDeck = false;
		}
	}
	
	public virtual void doSplash(GameObject getObject)
	{
		// Spawns the splash and wreck at the plane's pose, then destroys the plane.
		Instantiate(Spritzer, getObject.transform.position, getObject.transform.rotation);
		Instantiate(ExplodingF16, getObject.transform.position, getObject.transform.rotation);
		Destroy(getObject);
	}
	
	public virtual void doExplode(GameObject getObject)
	{
		Instantiate(Explosion, getObject.transform.position, getObject.transform.rotation);
		Instantiate(ExplodingF16, getObject.transform.position, getObject.transform.rotation);
		Vector3 explosionPos = getObject.transform.position;
		// Rigidbodies within 20 units are pushed with force 50 and upward modifier 10 before the
		// object is destroyed.
		Collider[] colliders = Physics.OverlapSphere(explosionPos, 20);
		
        foreach (Collider hit in colliders) 
        { 
	            if(hit)
		            if (hit.rigidbody) 
		            { 
		            	hit.rigidbody.AddExplosionForce(50.0f, explosionPos, 20, 10.0f); 
		            } 
        } 
		
		Destroy(getObject);
	}
	
	/// <summary>
	/// Both end methods only raise showEnd; OnGUI chooses the texture and text from success,
	/// jetCrashed and outOfSight.
	/// </summary>
	public virtual void showEndSuccess (){
		print("Successfull landing!!!");
		showEnd = true;
	}
	
	public virtual void showEndFailed (){
	    print("Failed!!!");
		showEnd = true;
	}
	
	public virtual void OnGUI (){
		GUI.skin = customGUISkin;
		
		GUI.DrawTexture(new Rect(Screen.width-279, Screen.height-150, 274, 142),instrumentsTexture);
		if(!showEnd){
			// Altitude is y times 10, capped at 490, which is one full turn of the needle.
			plane_alt = airplane.transform.position.y*10;
			if(plane_alt >= 490)
				plane_alt=490;
		}
		//ALTI
		Matrix4x4 Mairport = GUI.matrix;
		// Example: altitude 245 gives 245/490*360+180 = 360 degrees of needle rotation.
		float airportDest = ((landingLevel*3)/490)*360+180;
		GUIUtility.RotateAroundPivot(airportDest, new Vector2(690, 419));
		Rect airportPoint = new Rect(687, 418, 6, 38);
		GUI.DrawTexture(airportPoint,altAirfieldTexture);
		GUI.matrix = Mairport;
		Matrix4x4 Maltitude = GUI.matrix;
		float altitudeRotation = ((plane_alt/490)*360)+180;
		GUIUtility.RotateAroundPivot(altitudeRotation, new Vector2(690, 419));
		
		Rect altitudePoint = new Rect(687, 418, 6, 38);
		GUI.DrawTexture(altitudePoint,altitudeTexture);
		GUI.matrix = Maltitude;
		
		if(!showEnd){
			// x is negated for the radar; the -7 and -10 offsets are half the 14×20 marker, around
			// a centre at (820, 410).
			plane_x = 0-airplane.transform.position.x;
			plane_z = airplane.transform.position.z;
			plane_rot = flightdirection;
			
			float radarPlaneX = (plane_x-landingX-7)/radarFactor;
			float radarPlaneZ = (plane_z-landingZ-10)/radarFactor;
			float renderXplane = 820+radarPlaneX;
			float renderZplane = 410+radarPlaneZ;
			
			Matrix4x4 Mradar = GUI.matrix;
			GUIUtility.RotateAroundPivot(plane_rot, new Vector2(renderXplane,renderZplane));
			Rect radarCross = new Rect(renderXplane-7, renderZplane-10, 14, 20);
			GUI.DrawTexture(radarCross,jetRadarTexture);
			GUI.matrix = Mradar;
			
			// More than 40 radar pixels from the centre, or higher than 100, fails the level
			// without a crash and freezes the instruments.
			if(Mathf.Sqrt(Mathf.Pow(radarPlaneX,2)+Mathf.Pow(radarPlaneZ,2))>40 || airplane.transform.position.y > 100){
				print("Out of Radar!!");
				switchAirplaneCam();
				outOfSight = true;
				showEnd = true;
				failed = true;
			}
		}
		
		// The radar glow turns 100 degrees per second.
		RadarGlowRotateValue-=Time.deltaTime*100;
		Matrix4x4 Mradarglow = GUI.matrix;
		GUIUtility.RotateAroundPivot(RadarGlowRotateValue,new Vector2(823,420));
		Rect radarGlowTexture = new Rect(779, 376, 88, 88);
		GUI.DrawTexture(radarGlowTexture,radarGlow);
		GUI.matrix = Mradarglow;
		
		GUI.DrawTexture(new Rect(0,0,900,500),gameHeader);
		GUI.Label(new Rect(5, 7, 200, 20), "Press 'R' to restart", hintStyle);
		if(showEnd == true){
			Screen.showCursor=true;
			Screen.lockCursor=false;
			int getCenterX = 240;
			int getCenterY = 393;
			// OnGUI can run several times per frame, so this delay counts GUI calls, not frames.
			if(finishedGameCounter==0 && endDisplayState==0){
				if (!success){
	                if(jetCrashed == true)
						GUI.DrawTexture(new Rect(0,280,648,205),endScreenTextureFlop);
					else
						GUI.DrawTexture(new Rect(0,280,648,205),endScreenTexture);
	            }
				else
					GUI.DrawTexture(new Rect(0,280,648,205),endScreenTextureTop);
					
				GUI.color = Color.white;
				if(!success){
                    if(!outOfSight)
                        if(jetCrashed == true)
						    GUI.Label(new Rect(getCenterX,getCenterY-27,250,100), "Ouch! You failed!\nYou crashed your plane?", endScreenStyle);
						else
							GUI.Label(new Rect(getCenterX,getCenterY-27,250,100), "You failed!\nYou missed the runway?", endScreenStyle);
                    else
                    	GUI.Label(new Rect(getCenterX,getCenterY-27,250,100), "You're out of range\nof the radar!", endScreenStyle);
			        if (GUI.Button(new Rect(getCenterX+220,getCenterY-6,130,29), "Try Again")){
						doClickSound();
				        endDisplayState = 1;
						showChooser = false;
						Camera.main.GetComponent<fadeinout>().fadeOut();
					}
                } else {
					// Example: damage 120 of 500 gives round(0.76*10) = 8; scores below 1 are
					// raised to 1, and 8 or more shows a trophy.
					float playerscore = Mathf.Round(((maxDamage-damageCounter)/maxDamage)*10);
					if(!(playerscore >= 1))
						playerscore = 1;
					if(!winSoundPlayed){
						winSoundPlayed = true;
						doWinSound();
					}
					
					if(playerscore > 7)
						GUI.Label(new Rect(getCenterX,getCenterY-27,250,100), "Great job!\n"+playerscore+" points for an epic landing!", endScreenStyle);
					else
						GUI.Label(new Rect(getCenterX,getCenterY-27,250,100), "Great job!\n"+playerscore+" points for this landing!", endScreenStyle);
						
					
					// These run on every GUI call while the screen shows, but they only write when
					// progress or the best score improves.
					if(level > Globals.LevelsComplete){
						PlayerPrefs.SetInt("CrashlanderLevelsComplete", level);
						Globals.LevelsComplete = level;
					}
					
					if(level==1 && playerscore > Globals.level1Score){
						PlayerPrefs.SetInt("CrashlanderLevel1Score", (int)playerscore);
			            Globals.level1Score = (int)playerscore;
					}
					if(level==2 && playerscore > Globals.level2Score){
						PlayerPrefs.SetInt("CrashlanderLevel2Score", (int)playerscore);
			            Globals.level2Score = (int)playerscore;
					}
					if(level==3 && playerscore > Globals.level3Score){
						PlayerPrefs.SetInt("CrashlanderLevel3Score", (int)playerscore);
			            Globals.level3Score = (int)playerscore;
					}
						
						
					if(GUI.Button(new Rect(getCenterX+220,getCenterY-6,130,29), "Level Selector")){
						// showChooser makes loadLevel open the chooser, so the raised level does
						// not choose the scene.
						level += 1;
						doClickSound();
				        endDisplayState = 1;
						showChooser = true;
						Camera.main.GetComponent<fadeinout>().fadeOut();
					}
					if(pokalCounter > 0 && playerscore >= 8){
						// Grows 4 per call from 1 to 101 in 25 calls, holds for 200 more calls,
						// then shrinks until it reaches 0 or below, at which point drawing stops.
						if(pokalCounter < 100 && pokalCounter2==0)
							pokalCounter += 4;
						else{
							pokalCounter2 += 1;
							if(pokalCounter2 > 200)
								pokalCounter -= 4;
						}
						float CupXpos = 450-pokalCounter;
						float CupYpos = 210-pokalCounter*1.5f;
						// Width and height keep the trophy's aspect; at 101 it is about 221 by
						// 294.
						float Cupwidth = 2.19f*pokalCounter;
						float Cupheight = 2.91f*pokalCounter;
						float Cuprounded_width = Mathf.Round(Cupwidth);
						float Cuprounded_height = Mathf.Round(Cupheight);
						if(playerscore == 8)
							GUI.DrawTexture(new Rect(CupXpos,CupYpos,Cuprounded_width,Cuprounded_height),pokal8big);
						if(playerscore == 9)
							GUI.DrawTexture(new Rect(CupXpos,CupYpos,Cuprounded_width,Cuprounded_height),pokal9big);
						if(playerscore == 10)
							GUI.DrawTexture(new Rect(CupXpos,CupYpos,Cuprounded_width,Cuprounded_height),pokal10big);
					}
				}
			    if(GUI.Button(new Rect(getCenterX+220,getCenterY+30,130,29), "Main Menu")){
					doClickSound();
			        endDisplayState = 2;
					Camera.main.GetComponent<fadeinout>().fadeOut();
				}
			} else finishedGameCounter-=1;
			// Counts fadeCounter down after a button press, then loads the scene once it reaches
			// zero.
			if(endDisplayState==1){
                fadeCounter-=1;       
				if(fadeCounter == 0)
                    loadLevel();
            }
            if(endDisplayState==2){
                fadeCounter-=1;       
				if(fadeCounter == 0)
                    Application.LoadLevel("Titel");
            }
		}
	}
	
	public virtual void loadLevel ()
	{
		// Scenes are chosen by name: one per level, plus the level chooser.
		if(showChooser == true)
			Application.LoadLevel("LevelChooser");
		else {
			if(level==1)
			    Application.LoadLevel("FieldScene");
			if(level==2)
			    Application.LoadLevel("AirportScene");
			if(level==3)
			    Application.LoadLevel("SeaScene");
		}
	}
	
	public virtual void doWinSound ()
	{
		// Sounds play at the active camera's position so they stay audible whichever view is in
		// use.
		if(currentCam == "cam1")
			playSound(winSound,Camera.main.transform.position,1);
		if(currentCam == "cam2")
			playSound(winSound,airplaneCam.transform.position,1);
		if(currentCam == "cam3")
			playSound(winSound,towerCam.transform.position,1);
	}
	
	public virtual void doClickSound ()
	{
		if(currentCam == "cam1")
			playSound(Mouseclicksound,Camera.main.transform.position,1);
		if(currentCam == "cam2")
			playSound(Mouseclicksound,airplaneCam.transform.position,1);
		if(currentCam == "cam3")
			playSound(Mouseclicksound,towerCam.transform.position,1);
	}
	
	public virtual void doGroundSound ()
	{
	    // Ground and tyre sounds play at the plane's position.
	    playSound(CatchGround,airplane.transform.position,1);
	}
	
	public virtual void doLandingSound ()
	{
	    playSound(PlaneTires,airplane.transform.position,1);
	}
	
	public virtual void playSound (AudioClip clip, Vector3 position, float volume)
	{
	    AudioSource.PlayClipAtPoint(clip, position);
	}
	
	public virtual void Main ()
	{
	    // Sets the start position one axis at a time and faces the plane to heading 180.
	    Vector3 startPos = airplane.transform.position;
	    startPos.x = startPosX;
	    airplane.transform.position = startPos;
	    startPos = airplane.transform.position;
	    startPos.y = startPosY;
	    airplane.transform.position = startPos;
	    startPos = airplane.transform.position;
	    startPos.z = startPosZ;
	    airplane.transform.position = startPos;
	    flightdirection = 180;
	    Screen.lockCursor = true;
		Screen.showCursor = false;
		// Leaves the main camera as the only active view and styles the end-screen and hint text.
		airplaneCam.active = false;
		towerCam.active = false;
		endScreenStyle.alignment = TextAnchor.MiddleLeft;
		endScreenStyle.normal.textColor = Color.cyan;
		hintStyle.alignment = TextAnchor.UpperLeft;
		hintStyle.normal.textColor = Color.black;
	    
	}
}
