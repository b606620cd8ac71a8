/*
 * Shows a level-select screen with immediate-mode GUI: two large buttons load build indices 2 and
 * 4, and a home button returns to index 0. Each button plays the click sound only when "Sound
 * Status" is "True". selectionOn is set in Start and not changed here, so the buttons always draw.
 */
using UnityEngine;

public class selection : MonoBehaviour {

	public GUISkin mySkin;
	bool selectionOn;
	public AudioClip btn_click;
	public GameObject musicOff;
	// Use this for initialization
	void Start () {
		selectionOn=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){

		GUI.Box (new Rect( 0  , 0 , Screen.width , Screen.height),string.Empty,mySkin.customStyles[1]);

		if(selectionOn)
		{
						
						//Second game
										if (GUI.Button (new Rect (Screen.width * 0.18f, Screen.height * 0.3f , Screen.width * 0.35f, Screen.height * 0.35f),string.Empty,mySkin.customStyles[16])) {		
														// Time.timeScale is global and survives scene loads,
														// so it is reset to normal speed before each load to
														// keep a slowed or paused value from carrying into
														// the next scene.
														Time.timeScale=1f;
														Application.LoadLevel (2);
														if (PlayerPrefs.GetString("Sound Status")==("True")){
															audio.PlayOneShot(btn_click,20f);
																}								
													}
						//first game
					if (GUI.Button (new Rect (Screen.width * 0.47f, Screen.height * 0.3f , Screen.width * 0.35f, Screen.height * 0.35f),string.Empty,mySkin.customStyles[17])) {		
												
												Time.timeScale=1f;
												Application.LoadLevel (4);
														if (PlayerPrefs.GetString("Sound Status")==("True")){
															audio.PlayOneShot(btn_click,20f);
																}
													}
						//Home button
												if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.85f , Screen.width *	0.25f, Screen.height * 0.11f),string.Empty,mySkin.customStyles[18])) {		
														Time.timeScale=1f;		
														Application.LoadLevel (0);
														
														if (PlayerPrefs.GetString("Sound Status")==("True")){
															audio.PlayOneShot(btn_click,20f);
																}
										}


			

			}
	}
}
