/*
 * Decides how a level ends for the Rigidbody object it is attached to. The scene name read in
 * Start selects which position check Update runs each frame. Passing that check stores the next
 * scene's unlock key, saves PlayerPrefs, and loads a menu. Touching a "Finish" trigger sets
 * complete. OnGUI then draws one of three panels, chosen in order from complete, Timer exceeding
 * time, and the static Reached that every instance of the class shares.
 */
using UnityEngine;

public class finishScript3 : MonoBehaviour {
    	private bool UnityAd;
    	private string levelname;
	public GUISkin guiSkin;
	public Texture levelclear;
	public Texture TimeOut;
	public Texture LevelFail;
	public bool complete;
	public float Timer,time = 40;
	/// <summary>
	/// Reached is static, so one value is shared by every instance of finishScript3 instead of each
	/// object having its own.
	/// </summary>
	public static bool Reached = false,check;
	public PatientScript PatientScriptobject;


	void Start () {
		// Timer advances by scaled frame time, so the scale is set back to 1 here for the time
		// limit to count down at normal speed.
		Time.timeScale = 1;
		PlayerPrefs.GetInt("LevelClear", 0);
		levelname = Application.loadedLevelName;
	}

	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.tag == "Finish"){ //if player collides with the finish, then level complete
			print ("ahjhaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
			complete = true;
		}
	}
		

	void Update(){ //timer
		Timer = Timer + Time.deltaTime;

		if (levelname == "new1") {
			if (transform.position.z > -409) {
				PlayerPrefs.SetInt ("show", 1);
				PlayerPrefs.SetInt ("new2", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}
		if (levelname == "new2") {
			// This scene alone uses >= for its threshold, so z exactly equal to -242 already
			// counts as crossing.
			if (transform.position.z >= -242) {
				PlayerPrefs.SetInt ("new3", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}
		if (levelname == "new4") {
			if (transform.position.z > 19) {
				PlayerPrefs.SetInt ("new5", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}
		if (levelname == "new5") {
			if (transform.position.z > -820) {
				PlayerPrefs.SetInt ("new6", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}
		if (levelname == "new6") {
			if (transform.position.z > 200) {
				PlayerPrefs.SetInt ("new7", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}
		if (levelname == "new7") {
			if (transform.position.z > (1040)) {
				PlayerPrefs.SetInt ("new8", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}
		if (levelname == "new8") {
			// The two nested checks mean the object must be both past z 440 and above y 228 at
			// once.
			if (transform.position.z > 440 ){
				if (transform.position.y > (228)) {
					PlayerPrefs.SetInt ("new9", 1);
					PlayerPrefs.Save ();
					Application.LoadLevel ("levelMenu");
				}
			}
		}
		if (levelname == "new10") {
			if (transform.position.z > 4998) {
				Application.LoadLevel ("mainMenu");
			}
		}

		if (levelname == "new3") {
			// This test uses x and looks for a value below -220, where the other scenes test z
			// going up.
			if (transform.position.x < -220) {
				PlayerPrefs.SetInt ("new4", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}
		if (levelname == "new9") {
			if (transform.position.z > (2655.299)) {
				PlayerPrefs.SetInt ("new10", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}

	}
	void OnGUI ()
	{
		if (complete) {
			// FreezeAll locks every position and rotation axis, which stops the body while the
			// cleared panel is shown.
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			PlayerPrefs.SetInt ("show", 1);
			// On a 1280x720 screen the panel covers 512x504 starting at 384,108.
			GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), levelclear);

			PlayerPrefs.SetInt ("s5", 1);
			//customStyle
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [1])) {
				Application.LoadLevel ("levely");
				PlayerPrefs.SetInt ("GameOver", 1);
			}
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [2])) {
				Application.LoadLevel (0);
				PlayerPrefs.SetInt ("GameOver", 1);
			}
		}

		else if (Timer > time) {
			// Reached only while complete is false, so a late finish still counts as cleared. The
			// time-out panel has one button, in the lower slot with style 0, and it reloads the
			// current scene by index.
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), TimeOut);
			//customStyle
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [0])) {
				Application.LoadLevel (Application.loadedLevel);
				PlayerPrefs.SetInt ("GameOver", 1);
			}

		} 

		else if (Reached) {
			GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), LevelFail);
			//customStyle
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [1])) {
				// Reloading by index restarts the same scene that was playing.
				Application.LoadLevel (Application.loadedLevel);
				Timer = 0; //this should do the reset so the player returns to the game again
				PlayerPrefs.SetInt ("GameOver", 1);
			}
		}


	}
}
