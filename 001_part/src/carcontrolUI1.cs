/*
 * Runs one level's mission flow through PlayerPrefs keys and static flags, which persist across
 * scene reloads and so are reset in Start. While the "Strecher" key is 1, Update spawns a
 * stretcher clone and steps "Time_Mode" from 0 up to 6. TriggerTag turns the tag of the collider
 * the vehicle is inside into flags. OnGUI turns those flags into gate flags, and Update then
 * reacts once to the hospital gate flag by spawning a clone and marking the mission complete. The
 * countdown and the upside-down check both set gameover through destroy1. OnGUI draws the HUD and
 * the pause, game-over and level-complete panels, freezing Time.timeScale while they show.
 */
using UnityEngine;

[System.Serializable]
public class carcontrolUI1 : MonoBehaviour {
	public bool isPause;
	public AudioClip buttonClick;
	public float my_score;
	public float my_time;
	public float score;
	public static int Objectives;
	public float myTimer;
	public string textTime;
	private bool isInMyTimer = false;
	private int minutes = 0;
	private int seconds = 0;
	private int fraction = 0;
	private bool startnow;
	public static bool collision_bool;
	public static bool destroy_bool;
	public static bool finish_bool;
	public static bool mission_bool;
	public static bool destroyrock_bool;
	public bool mission_bool1;
	public int collision_count_1;
	public int collision_count_2;
	public int collision_count_3;
	public int collision_count_4;
	public int distance_count;
	public bool gameover;
	public float destroytime;
	public bool CollisionChk;
	public GUISkin guiSkin;
	public static bool Gateopen_bool;
	public static bool Gateopen_bool_o;
	public static bool Hospital_Strecher_bool;
	public GameObject stracher_On;
	public GameObject stracher_Off1;
	public GameObject atpoint_1;
	public GameObject stracher_Hospital;
	public GameObject atpoint_Hosp;
	public bool collision_bool_h;
	
	void Start () {
		// The pause and end panels leave timeScale at 0, and that value survives LoadLevel, so it
		// is restored here on every reload.
		Time.timeScale=1;
		PlayerPrefs.SetInt("Pause",0);
		PlayerPrefs.SetInt("LevelClear",0);
		PlayerPrefs.SetInt("GameOver",0);
		PlayerPrefs.SetInt("ArrowDirectionTM",0);
		PlayerPrefs.SetInt("timer_start",1);
		PlayerPrefs.SetInt("MissionComplete",0);
		PlayerPrefs.SetInt("Time_Mode",0);
		collision_count=0;
		my_time=0;
		gameover=false;
		destroytime=5;
		mission_bool1 = false;
		mission_bool=false;
		destroy_bool=false;
		destroyrock_bool=false;
		Gateopen_bool=false;
		Gateopen_bool_o=false;
		Hospital_Strecher_bool=true;
		stracher_On.SetActive(false);
		stracher_Off1.SetActive(true);
		counter_inj=2;
		minutes = 0;
		seconds = 0;
		fraction = 0;
		// 180 s starts the countdown at 03:00:00.
		myTimer = 180.0f;
		startnow = true;
	}
	
	void Update () {
		// Each branch matches exactly one Time_Mode value, so at most one clone spawns per frame.
		// At Time_Mode 6 no branch matches, so a later "Strecher" value of 1 is neither acted on
		// nor cleared. Man_1 keeps only the latest clone.
		if(PlayerPrefs.GetInt("Time_Mode")==0 && PlayerPrefs.GetInt("Strecher")==1){
			Man_1 = Instantiate(stracher_Off1, atpoint_1.transform.position, atpoint_1.transform.rotation) as GameObject;
			PlayerPrefs.SetInt("Strecher",0);
			PlayerPrefs.SetInt("Time_Mode",1);
		}
		else if(PlayerPrefs.GetInt("Time_Mode")==1 && PlayerPrefs.GetInt("Strecher")==1){
			Man_1 = Instantiate(stracher_Off1, atpoint_1.transform.position, atpoint_1.transform.rotation) as GameObject;
			PlayerPrefs.SetInt("Strecher",0);
			PlayerPrefs.SetInt("Time_Mode",2);
		}
		else if(PlayerPrefs.GetInt("Time_Mode")==2 && PlayerPrefs.GetInt("Strecher")==1){
			Man_1 = Instantiate(stracher_Off1, atpoint_1.transform.position, atpoint_1.transform.rotation) as GameObject;
			PlayerPrefs.SetInt("Strecher",0);
			PlayerPrefs.SetInt("Time_Mode",3);
		}
		else if(PlayerPrefs.GetInt("Time_Mode")==3 && PlayerPrefs.GetInt("Strecher")==1){
			Man_1 = Instantiate(stracher_Off1, atpoint_1.transform.position, atpoint_1.transform.rotation) as GameObject;
			PlayerPrefs.SetInt("Strecher",0);
			PlayerPrefs.SetInt("Time_Mode",4);
		}
		else if(PlayerPrefs.GetInt("Time_Mode")==4 && PlayerPrefs.GetInt("Strecher")==1){
			Man_1 = Instantiate(stracher_Off1, atpoint_1.transform.position, atpoint_1.transform.rotation) as GameObject;
			PlayerPrefs.SetInt("Strecher",0);
			PlayerPrefs.SetInt("Time_Mode",5);
		}
		else if(PlayerPrefs.GetInt("Time_Mode")==5 && PlayerPrefs.GetInt("Strecher")==1){
			Man_1 = Instantiate(stracher_Off1, atpoint_1.transform.position, atpoint_1.transform.rotation) as GameObject;
			PlayerPrefs.SetInt("Strecher",0);
			PlayerPrefs.SetInt("Time_Mode",6);
		}
		TriggerTag();
		// Hospital_Strecher_bool is cleared here, so this block runs once per scene. OnGUI sets
		// Gateopen_bool_o after Update, so the clone appears on the frame after the trigger.
		if(Gateopen_bool_o && Hospital_Strecher_bool){ // Hospital
			GameObject hospitalManClone = Instantiate(stracher_On,atpoint_Hosp.transform.position,atpoint_Hosp.transform.rotation)as GameObject;
			Destroy(hospitalManClone.gameObject,4.5f);
			PlayerPrefs.SetInt("ArrowDirectionTM",0);
			Hospital_Strecher_bool=false;
			PlayerPrefs.SetInt("MissionComplete",1);
		}
		// Once the mission is complete the countdown is pinned near 180 every frame and never runs
		// out.
		if(PlayerPrefs.GetInt("MissionComplete")==1){
			myTimer=180.0f;
		}mytime();
		CheckUpsideDown();
	}
	
	
	/// <summary>
	/// Counts down 5 s while the vehicle is upside down (its up axis points below the horizon),
	/// e.g. 5 s on the roof ends the game. A dot of exactly 0 (on its side) leaves the count
	/// unchanged.
	/// </summary>
	void CheckUpsideDown () {
  		if (Vector3.Dot(Vector3.up,transform.up) < 0)
  			destroytime-=Time.deltaTime;
  		else if (Vector3.Dot(Vector3.up,transform.up) > 0)
  			destroytime=5;
  		// Invoke is scheduled again on every frame past zero. destroy1 only sets a flag, so
  		// repeated calls change nothing.
  		if(destroytime<=0)
  			Invoke("destroy1",0.1f);
  	}
  	
  	void mytime(){
		// Both the "timer_start" key and startnow must hold. Pausing stops the decrement, and
		// timeScale 0 also makes deltaTime 0.
		if(PlayerPrefs.GetInt("timer_start")==1 && startnow==true){
			if (isPause==false)
				myTimer -= Time.deltaTime;
			if (myTimer > 0.0f) {
				isInMyTimer = true;
				// Example: 125.5 s gives minutes 2, seconds 5 (125.5 % 60 = 5.5) and fraction
				// 12550 % 100 = 50, shown as "02:05:50".
				minutes = (int)(myTimer / 60);
				seconds = (int)(myTimer % 60);
				fraction = (int)(myTimer * 100) % 100;
			}
			// isInMyTimer stays true after zero, so the last values remain, but OnGUI hides the
			// label once gameover is set.
			if(myTimer<=0.0f)
				Invoke("destroy1",0.1f);
		}
	}
	
	public void destroy1(){
  		gameover=true;
  	}
  	void delay(){
  		mission_bool=false;
  	}
  	
  	void OnGUI(){
  		GUI.skin=guiSkin;
  		// The font scales with width: a 1280-pixel screen gives size 25.
  		guiSkin.customStyles[0].fontSize=Screen.width/50;
  		// The top bar is hidden while paused or while the mission panel flag is set.
  		if(isPause==false && mission_bool==false){
			GUI.Box(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*0.07f),string.Empty,guiSkin.customStyles[19]);
		}
		if(mission_bool==false){
			// The pause button is hidden whenever mission_bool is set. The click plays only when
			// the "Sound Status" string is exactly "True".
			if(GUI.Button(new Rect(Screen.width*0.05f,Screen.height*0.15f,Screen.width*0.1f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[8])){
				PlayerPrefs.SetInt("Pause",1);
				isPause=true;
				
				if (PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(buttonClick,20);
				
				Time.timeScale=0;
			}
		}
		if(isPause==true){ 
			GUI.Box(new Rect(Screen.width*0.2f,Screen.height*0.25f,Screen.width*0.6f,Screen.height*0.5f),string.Empty,guiSkin.customStyles[20]);
			if(GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.45f,Screen.width*0.18f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[21])){
				isPause=false;
				Time.timeScale=1;
				if (PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(buttonClick,20);
			}
			if(GUI.Button(new Rect(Screen.width*0.42f,Screen.height*0.45f,Screen.width*0.18f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[22])){
				Time.timeScale=1;
				isPause=false;
				Application.LoadLevel(Application.loadedLevel);
				
				if (PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(buttonClick,20);
			}
			if(GUI.Button(new Rect(Screen.width*0.59f,Screen.height*0.45f,Screen.width*0.18f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[23])){
				Time.timeScale=1;
				isPause=false;
				Application.LoadLevel(0);
				
				if (PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(buttonClick,20);
			}
		}
		if (isInMyTimer==true && isPause==false && gameover==false){
			textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			GUI.Label(new Rect(Screen.width*0.78f,Screen.height*0.02f,Screen.width*0.15f,Screen.height*0.07f), textTime,guiSkin.customStyles[0]);
		}
		// While the vehicle stays in the "boxcollider1" trigger, this runs on every OnGUI call,
		// setting the gate flag and the arrow key each time.
		if(collision_bool==true){
			Gateopen_bool=true;
			PlayerPrefs.SetInt("ArrowDirectionTM",1);
			if(Man_1!=null)
				Destroy(Man_1.gameObject,4.5f);
		}
		// This feeds the hospital check in Update, which also needs Hospital_Strecher_bool.
		if(collision_bool_h==true)
			Gateopen_bool_o=true;

		// Any of the three flags shows the same panel. timeScale is set to 0 after the buttons are
		// checked, even on the call that starts a reload, and Start sets it back to 1 after the
		// reload.
		if(destroyrock_bool==true || destroy_bool==true || gameover==true){
			GUI.Box(new Rect(Screen.width*0.2f,Screen.height*0.25f,Screen.width*0.6f,Screen.height*0.5f),string.Empty,guiSkin.customStyles[24]);
			if(GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.45f,Screen.width*0.18f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[22])){
				Time.timeScale=1;
				isPause=false;
				Application.LoadLevel(Application.loadedLevel);
				if (PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(buttonClick,20);
			}
			if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.45f,Screen.width*0.18f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[23])){
				Time.timeScale=1;
				isPause=false;
				Application.LoadLevel(0);
				if (PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(buttonClick,20);
			}
				Time.timeScale=0;
		}
		// mission_bool1 is set by the "LevelComplete" trigger. The first button loads the next
		// scene index, loadedLevel+1.
		if(mission_bool1==true){
			Time.timeScale=0;
			GUI.Box(new Rect(Screen.width*0.2f,Screen.height*0.25f,Screen.width*0.6f,Screen.height*0.5f),string.Empty,guiSkin.customStyles[25]);
				if(GUI.Button(new Rect(Screen.width*0.25f,Screen.height*0.45f,Screen.width*0.18f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[26])){
					mission_bool1=false;
					Application.LoadLevel(Application.loadedLevel+1);
					Time.timeScale=1;
					
				}
				if(GUI.Button(new Rect(Screen.width*0.42f,Screen.height*0.45f,Screen.width*0.18f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[22])){
					Time.timeScale=1;
					mission_bool1=false;
					Application.LoadLevel(Application.loadedLevel);
					if (PlayerPrefs.GetString("Sound Status")=="True")
						audio.PlayOneShot(buttonClick,20);
				}
				if(GUI.Button(new Rect(Screen.width*0.59f,Screen.height*0.45f,Screen.width*0.18f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[23])){
					Time.timeScale=1;
					Application.LoadLevel(0);
					if (PlayerPrefs.GetString("Sound Status")=="True")
						audio.PlayOneShot(buttonClick,20);
				}
		}
	}
	
	/// <summary>
	/// Only the most recent collider is kept. Leaving any trigger clears inTrigger, even if the
	/// vehicle is still inside another one.
	/// </summary>
	void OnTriggerEnter(Collider other){
		inTrigger = true;
		object_pick = other.collider;
	}
	
	void OnTriggerExit(Collider other){	
		inTrigger = false;
	}
		
	private bool inTrigger; 
	public Collider object_pick;
	public int counter_inj;
	public int collision_count;
	GameObject Man_1;
	
	/// <summary>
	/// Flags stay set while inTrigger holds. Outside a trigger only the collision and finish flags
	/// clear, and mission_bool1 and mission_bool stay set. The "boxcollider2" check starts its own
	/// if chain, so a "boxcollider1" tag is also tested against the later tags, none of which match
	/// it.
	/// </summary>
	void TriggerTag () {
		if(inTrigger){
			if(object_pick!=null){
				if(object_pick.tag=="boxcollider1"){
					collision_bool=true;
				}
				if(object_pick.tag=="boxcollider2"){
					collision_bool_h=true;
				}
				else if(object_pick.tag=="Fnishline"){
					finish_bool=true;
				}
				else if(object_pick.tag=="LevelComplete"){
					mission_bool1=true;
					mission_bool=true;
				}
			}
		}
		else{
			collision_bool = false;
			collision_bool_h=false;
			finish_bool=false;
		}
	}
}
