/*
 * Tracks the end of a level for its player object. Update adds frame time to Timer and, for each
 * known scene name, compares the position against a threshold; when it is passed, it sets the next
 * scene's PlayerPrefs key, saves, and loads levelMenu. Touching a trigger tagged Finish sets
 * complete, and OnGUI then shows a single panel chosen in this order: clear, time out (Timer above
 * time), or the shared Reached state. The clear and time-out panels call GetComponent<Rigidbody>,
 * so the object must carry a Rigidbody.
 */
using UnityEngine;

public class finishScript6 : MonoBehaviour {
	
	bool UnityAd;
	public GUISkin guiSkin;
	public Texture levelclear;
	public  Texture TimeOut;
	public  Texture LevelFail;
	public  bool complete ;
	string levelname;
	public float time = 40;
	public float Timer;
	public static bool check;
	public static bool Reached = false;
	
	public PatientScript PatientScriptobject;
	
	// Use this for initialization
	void Start () {
		// Scale 1 keeps Time.deltaTime nonzero, so Timer advances even if a previous scene left
		// time stopped.
		Time.timeScale =1;
		PlayerPrefs.GetInt ("LevelClear", 0);
		levelname = Application.loadedLevelName;
		
	}
	
	
	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.tag == "Finish") {
			print("ahjhaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
			complete = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Accumulated in scaled seconds and compared with time in OnGUI; it is never reset by
		// reaching the finish.
		Timer += Time.deltaTime;
		if ( levelname == "new1")
		{
			if (transform.position.z > -409 ){
				PlayerPrefs.SetInt("show", 1);
				PlayerPrefs.SetInt("new2", 1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		if ( levelname == "new2")
		{
			// This check uses >=, so exactly -242 already counts; the others use a strict
			// greater-than.
			if (transform.position.z >= -242 ){
				PlayerPrefs.SetInt("new3", 1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		if ( levelname == "new4")
		{
			if (transform.position.z > 19 ){
				PlayerPrefs.SetInt("new5", 1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		if ( levelname == "new5")
		{
			if (transform.position.z > -820 ){
				PlayerPrefs.SetInt("new6", 1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		if ( levelname == "new6")
		{
			if (transform.position.z > 200 ){
				PlayerPrefs.SetInt("new7", 1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		if ( levelname == "new7")
		{
			if (transform.position.z > 1040 ){
				PlayerPrefs.SetInt("new8", 1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		if ( levelname == "new8")
		{
			if (transform.position.z > 440 ){
				// Needs both a z beyond 440 and a height above 228; meeting only one of them does
				// nothing.
				if(transform.position.y > 228)
				{
					PlayerPrefs.SetInt("new9", 1);
					PlayerPrefs.Save();
					Application.LoadLevel("levelMenu");
				}
			}
		}
		if ( levelname == "new10")
		{
			// No unlock key is written for this final scene before it returns to mainMenu.
			if (transform.position.z > 4998 ){
				Application.LoadLevel("mainMenu");
			}
		}
		if ( levelname == "new3")
		{
			if (transform.position.x < -220 ){
				PlayerPrefs.SetInt("new4", 1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		if ( levelname == "new9")
		{
			if (transform.position.z > 2655.299 ){
				PlayerPrefs.SetInt("new10", 1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		
	}
	
	
	void OnGUI(){
		
		
		// Checked before the timer, so finishing after the limit still shows the clear panel.
		if (complete ){
			// FreezeAll is reapplied on every OnGUI call while the panel shows, which holds the
			// object in place.
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			PlayerPrefs.SetInt("show" , 1);
			GUI.DrawTexture(new Rect (Screen.width * 0.30f, Screen.height * 0.15f, Screen.width * 0.4f ,Screen.height * 0.7f), levelclear);
			// This script stores s8 here; the rest of the body is the same in each of these
			// scripts.
			PlayerPrefs.SetInt("s8", 1);
			// Buttons draw empty labels, so customStyles at indices 0, 1 and 2 must all exist in
			// the skin.
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height*0.1f), string.Empty , guiSkin.customStyles[1])) {
				
				Application.LoadLevel("levely");
				PlayerPrefs.SetInt("GameOver", 1);
				
			}
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width *0.2f, Screen.height * 0.1f), string.Empty , guiSkin.customStyles[2])) {
				
				Application.LoadLevel(0);
				PlayerPrefs.SetInt("GameOver", 1);
			}
		}
		else if (Timer > time)
		{
			// Reached only when complete is false and Timer exceeds time, e.g. 40.02 against the
			// default 40.
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			GUI.DrawTexture(new Rect (Screen.width * 0.30f, Screen.height * 0.15f, Screen.width * 0.4f ,Screen.height * 0.7f), TimeOut);

			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width *0.2f, Screen.height * 0.1f), string.Empty , guiSkin.customStyles[0])) {
				
				Application.LoadLevel(Application.loadedLevel);
				PlayerPrefs.SetInt("GameOver", 1);
			}
		}
		else if (Reached)
		{
			// Shown only when neither earlier branch applies; Reached is static and shared by
			// every instance.
			GUI.DrawTexture(new Rect (Screen.width * 0.30f, Screen.height * 0.15f, Screen.width * 0.4f ,Screen.height * 0.7f), LevelFail);
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height*0.1f), string.Empty , guiSkin.customStyles[1])) {
				
				// This reloads the current scene by build index, so the player tries the level
				// again.
				Application.LoadLevel(Application.loadedLevel);
				PlayerPrefs.SetInt("GameOver", 1);
				 // Clears only this instance's Timer; the static Reached stays as it was.
				 Timer = 0;
			}
		}
	}
}
