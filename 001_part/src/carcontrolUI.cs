/*
 * Runs the in-level HUD for a driven vehicle: a countdown clock, a pause menu, and game-over and
 * mission-complete panels, all drawn in OnGUI. Each frame, Update first calls TriggerTag, which
 * sets flags from the tag of the trigger the car is inside. OnGUI then turns those flags into gate
 * state, the ArrowDirection and MissionComplete PlayerPrefs values, and the timed removal of the
 * Man objects. Level state lives in static fields and PlayerPrefs keys that Start resets. Pausing
 * and the end panels freeze play with Time.timeScale 0, and the panel buttons set it back to 1.
 */
using UnityEngine;

public class carcontrolUI : MonoBehaviour {

public bool isPause;
public AudioClip buttonClick;
public float my_score;
public float my_time;
public float score;
/// <summary>
/// Static fields are shared by all instances and persist across level loads. Start resets only
/// collision_bool, mission_bool, the two destroy flags and the two gate flags.
/// </summary>
public static int Objectives ;
public float myTimer ;
public string textTime;

private bool isInMyTimer;
private int minutes;
private int seconds;
private int fraction;
private bool startnow;

public static bool collision_bool;
public static bool destroy_bool;
public static bool finish_bool;
public static bool mission_bool;
public static bool destroyrock_bool;

public bool mission_bool1;
public bool gameover;
public float destroytime;
public bool CollisionChk;

public GUISkin guiSkin;
public static bool Gateopen_bool;
public static bool Gateopen_bool_o;
public GameObject Man_1;
public GameObject Man_2;
public GameObject Man_3;
public GameObject Man_4;
public GameObject Man_5;
public GameObject Man_6;
public GameObject Man_7;
public GameObject Man_8;
public bool collision_bool_h;
public int collision_count;
bool Hospital_Strecher_bool  = true;
bool inTrigger;
public Collider object_pick;

   
	// Use this for initialization
void Start () 
{
// Time resets first so a level reloaded from a frozen panel runs; timer_start is set to 1 because
// mytime counts down only while it is 1.
Time.timeScale  =1;
collision_bool  = false;
PlayerPrefs.SetInt("Pause" ,0);
PlayerPrefs.SetInt("LevelClear" ,0);
PlayerPrefs.SetInt("GameOver" ,0);
PlayerPrefs.SetInt("Strecher" ,1);
PlayerPrefs.SetInt("ArrowDirection" ,0);
PlayerPrefs.SetInt("timer_start" ,1);
PlayerPrefs.SetInt("MissionComplete" ,0);
 collision_count =0;
 my_time = 0;
gameover = false;
// Seconds the car may stay upside down before CheckUpsideDown ends the game.
destroytime = 5;
mission_bool1  = false;
mission_bool  = false;
destroy_bool  = false;
destroyrock_bool  = false;
Gateopen_bool  = false;
Gateopen_bool_o  = false;

	minutes = 0;
	seconds = 0;
	fraction = 0;
	
	// The 150-second limit first displays as 02:30:00.
	myTimer =150f;
	startnow = true;
}

   

	// Update is called once per frame
	void Update () 
	{



		// TriggerTag runs first so the mission check and the clock see this frame's trigger flags.
		TriggerTag(); 

// Hospital_Strecher_bool starts true and is cleared here, so this block runs once per level, after
// OnGUI has set Gateopen_bool_o.
if(Gateopen_bool_o ==true && Hospital_Strecher_bool ==true)
{
	PlayerPrefs.SetInt("ArrowDirection" ,0);
Hospital_Strecher_bool = false;
	PlayerPrefs.SetInt("MissionComplete",1);
}

// Once the mission is complete the clock is held at 150 every frame, so it can no longer run out
// in this level; Start clears the saved flag for the next one.
if(PlayerPrefs.GetInt("MissionComplete")==1)
	{
	myTimer = 150f;			
	}
mytime();
CheckUpsideDown ();

}
/// <summary>
/// A negative dot product means the car's up axis points below the horizon, which happens past 90
/// degrees of roll or pitch. The grace time drains only then and refills to 5 when the product is
/// positive; exactly zero, on its side, leaves it unchanged.
/// </summary>
void CheckUpsideDown ()
{
if(Vector3.Dot(Vector3.up,transform.up)<0)
destroytime -=Time.deltaTime;
else if(Vector3.Dot(Vector3.up,transform.up)>0)
destroytime =5;      
if(destroytime <=0)

	Invoke("destroy1",0.1f); 

}
/// <summary>
/// While paused the timer skips its decrement. The display fields update only while time is
/// positive, so the last value stays shown. For example, 83.5 seconds gives 1 minute, 23 seconds
/// and fraction 50, shown as 01:23:50.
/// </summary>
public void mytime()
{
if(PlayerPrefs.GetInt("timer_start")==1)
{
	if(startnow == true)
	{

	if(isPause== false)

		myTimer -= Time.deltaTime;
	
	if(myTimer >0)
	{
		isInMyTimer	= true;
		minutes = (int)myTimer/60;
		seconds = (int)myTimer%60;
		fraction = (int)(myTimer*100)%100;
	}
	
	if(myTimer<=0 )
			Invoke("destroy1",0.1f); 
	}
	}
	
}

/// <summary>
/// Only raises gameover; OnGUI then shows the game-over panel and freezes time.
/// </summary>
void destroy1 ()
{
gameover = true;

}
void delay() {
		
				mission_bool  = false;
	}

				public void OnGUI () 
		{

			GUI.skin = guiSkin; 
		// The font scales with screen width, so a 1000-pixel-wide screen gives size 20.
		guiSkin.customStyles[0].fontSize = Screen.width/50;
		
		// The top bar hides while paused or once the mission flag is set.
		if(isPause == false && mission_bool == false)
		GUI.Box (new Rect (Screen.width*0 , Screen.height*0 ,Screen.width*1f , Screen.height*0.07f)," ",guiSkin.customStyles[0]);
		
		if(mission_bool == false)
		{
			// The pause button disappears after the mission trigger, so play can't be paused over
			// the completion panel.
			if (GUI.Button (new Rect((Screen.width*0.05f) , (Screen.height*0.15f)  ,(Screen.width*0.1f) ,Screen.height*0.1f),"",guiSkin.customStyles[8]))
			{
				PlayerPrefs.SetInt("Pause" ,1);
				isPause = true;
				if(PlayerPrefs.GetString("Sound Status") =="True")
				audio.PlayOneShot(buttonClick, 20);
				Time.timeScale =0;
			}
		}
		if (isPause == true)
			{
				GUI.Box (new Rect (Screen.width*0.2f , Screen.height*0.25f ,Screen.width*0.6f , Screen.height*0.5f),"",guiSkin.customStyles[20]);
				
               if (GUI.Button (new Rect((Screen.width*0.25f) , (Screen.height*0.45f)  , Screen.width*0.18f , Screen.height*0.1f),"",guiSkin.customStyles[21]))
				{
					isPause = false ;
					Time.timeScale = 1;
					if(PlayerPrefs.GetString("Sound Status") =="True")
					audio.PlayOneShot(buttonClick, 20);
				}
				
				if (GUI.Button (new Rect((Screen.width*0.42f) , (Screen.height*0.45f)  , Screen.width*0.18f , Screen.height*0.1f),"",guiSkin.customStyles[22]))
				{
					Time.timeScale  =1;
					isPause =false;
					// Reloading runs Start again, which clears the static flags that would
					// otherwise carry over.
					Application.LoadLevel(Application.loadedLevel);
					if(PlayerPrefs.GetString("Sound Status") =="True")
					audio.PlayOneShot(buttonClick, 20);
				}
				
				if (GUI.Button (new Rect((Screen.width*0.59f) , (Screen.height*0.45f)  , Screen.width*0.18f , Screen.height*0.1f),"",guiSkin.customStyles[23]))
				{
					Time.timeScale  =1;
					isPause =false;
					Application.LoadLevel(0);
					if(PlayerPrefs.GetString("Sound Status") =="True")
					audio.PlayOneShot(buttonClick, 20);
				}
			}
			
			// The clock stays hidden until the timer's first positive tick, while paused, or after
			// game over.
			if(isInMyTimer  == true && isPause == false && gameover == false )
			{
				textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds,fraction);
				GUI.Label(new Rect(Screen.width*0.78f , Screen.height*0.02f ,Screen.width*0.15f , Screen.height*0.07f),textTime,guiSkin.customStyles[0]);
			}

			

			// collision_bool holds only while the car stays inside a boxcollider1 trigger. The
			// delayed Destroy calls are issued on every OnGUI pass during that time.
			if(collision_bool == true)
			{
				Gateopen_bool =true;
				PlayerPrefs.SetInt("ArrowDirection" ,1);
				
				if(Man_1 !=null)
					Destroy(Man_1.gameObject , 4.5f);
				if(Man_2 !=null)
					Destroy(Man_2.gameObject , 4.5f);
				if(Man_3 !=null)
					Destroy(Man_3.gameObject , 4.5f);
				if(Man_4 !=null)
					Destroy(Man_4.gameObject , 4.5f);
				if(Man_5 !=null)
					Destroy(Man_5.gameObject , 4.5f);
				if(Man_6 !=null)
					Destroy(Man_6.gameObject , 4.5f);
				if(Man_7 !=null)
					Destroy(Man_7.gameObject , 4.5f);
				if(Man_8 !=null)
					Destroy(Man_8.gameObject , 4.5f);	
			}

			// Nothing in this class clears collision_bool_h, so once the car has touched
			// boxcollider2, the gate stays open until the level reloads.
			if(collision_bool_h == true)
			{
				Gateopen_bool_o =true;
			}
			// Time is frozen again after the buttons on every pass while any end flag holds, so
			// only a level load leaves this panel.
			if(destroyrock_bool == true || destroy_bool == true || gameover == true)
			{
				GUI.Box (new Rect (Screen.width*0.2f , Screen.height*0.25f ,Screen.width*0.6f , Screen.height*0.5f),"",guiSkin.customStyles[24] );
				if (GUI.Button (new Rect((Screen.width*0.33f) , (Screen.height*0.45f)  , Screen.width*0.18f , Screen.height*0.1f),"",guiSkin.customStyles[22]))
				{
					Time.timeScale  =1;
					isPause =false;
					Application.LoadLevel(Application.loadedLevel);
					if(PlayerPrefs.GetString("Sound Status") =="True")
					audio.PlayOneShot(buttonClick, 20);
				}
				if (GUI.Button (new Rect((Screen.width*0.5f) , (Screen.height*0.45f)  , Screen.width*0.18f , Screen.height*0.1f),"",guiSkin.customStyles[23]))
				{
					Time.timeScale  =1;
					isPause =false;
					Application.LoadLevel(0);
					if(PlayerPrefs.GetString("Sound Status") =="True")
					audio.PlayOneShot(buttonClick, 20);
				}
				Time.timeScale =0;
			}

			// The next-level button loads the next build index, so levels must be placed in build
			// order.
			if(mission_bool1 == true)
			{
				Time.timeScale =0;
				GUI.Box (new Rect (Screen.width*0.2f , Screen.height*0.25f ,Screen.width*0.6f , Screen.height*0.5f),"",guiSkin.customStyles[25]);
				if (GUI.Button (new Rect((Screen.width*0.25f) , (Screen.height*0.45f)  , Screen.width*0.18f , Screen.height*0.1f),"",guiSkin.customStyles[26]))
				{
					mission_bool1 =false;
					Application.LoadLevel(Application.loadedLevel+1);
					Time.timeScale  =1;
				}
				if (GUI.Button (new Rect((Screen.width*0.42f) , (Screen.height*0.45f)  , Screen.width*0.18f , Screen.height*0.1f),"",guiSkin.customStyles[22]))
				{
					Time.timeScale  =1;
					mission_bool1 =false;
					Application.LoadLevel(Application.loadedLevel);
					if(PlayerPrefs.GetString("Sound Status") =="True")
					audio.PlayOneShot(buttonClick, 20);
				}
				if (GUI.Button (new Rect((Screen.width*0.59f) , (Screen.height*0.45f)  , Screen.width*0.18f , Screen.height*0.1f),"",guiSkin.customStyles[23]))
				{
					Time.timeScale  =1;
					Application.LoadLevel(0);
					if(PlayerPrefs.GetString("Sound Status") =="True")
					audio.PlayOneShot(buttonClick, 20);
				}
			}

				
			
				
		}

/// <summary>
/// Only the most recent collider is kept. A later enter replaces it, and any exit clears inTrigger
/// even if another trigger still overlaps.
/// </summary>
void OnTriggerEnter (Collider other)
	{
		inTrigger = true;
		object_pick = other.collider;
		
	}
	
	void OnTriggerExit(Collider other)
	{
		inTrigger = false;
	}
	
	
	/// <summary>
	/// Tags are tested in order and the first match wins. Leaving a trigger clears only
	/// collision_bool and finish_bool.
	/// </summary>
	public void TriggerTag ()
	{
		if(inTrigger == true)
		{
			if(object_pick != null)
			{
				if(object_pick.tag  =="boxcollider1")
				{
					collision_bool = true;
				}
				else  if(object_pick.tag  =="boxcollider2")
				{
					collision_bool_h = true;
				}
				else  if(object_pick.tag  =="Fnishline")
				{
					finish_bool = true;
					
				}
else if(object_pick.tag  =="LevelComplete")
				{
				mission_bool1 = true;
				mission_bool = true;
					
				}
			}
		}
		else
		{
			collision_bool = false;
			finish_bool = false;
		}
	}
}
