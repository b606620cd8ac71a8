/*
 * Draws the main menu with immediate-mode GUI and picks what to show from four flags: isMainMenu,
 * Set_Bool (settings), isMainMenuHelp and isQuit. OnGUI redraws on every GUI event and chooses the
 * panel from those flags, while Update flips isQuit on Escape so the quit dialog replaces whatever
 * is open. Sound and music choices are kept in PlayerPrefs under "Sound Status" and "Music On" as
 * the strings "True" or "False", and every click sound plays only when "Sound Status" is "True".
 */
using UnityEngine;

public class MenuTest : MonoBehaviour {

	public GUISkin mySkin;
	/// <summary>
	/// Starts true so the first pass shows the main buttons; it is cleared when settings or help
	/// opens and set again when they close.
	/// </summary>
	bool isMainMenu=true;
	public bool isQuit=false;
	public bool Set_Bool=false;
	public bool isMainMenuHelp=false;

	public AudioClip btn_click;
	public GameObject musicOff;
	public Texture helpText;

	// Use this for initialization
	void Start () {

		// Keeps the stored sound flag limited to "True" or "False" for the later string checks: a
		// stored "False" stays, while an unset key or any other value becomes "True", so sound
		// defaults to on.
		if (PlayerPrefs.GetString("Sound Status")==("False")) {
				
			PlayerPrefs.SetString("Sound Status","False");
			PlayerPrefs.Save();
		} else {
				
			PlayerPrefs.SetString("Sound Status","True");
			PlayerPrefs.Save();
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape toggles rather than sets, so a second press closes the quit dialog; the other
			// panel flags are left as they were, so the previous panel comes back.
			isQuit=!isQuit;
			if (PlayerPrefs.GetString("Sound Status")==("True")){
				audio.PlayOneShot(btn_click,20f);
			}
		}
		
	}

	void OnGUI(){

		// Full-screen background drawn first so it sits behind every panel.
		GUI.Box (new Rect( 0  , 0 , Screen.width , Screen.height),string.Empty, mySkin.customStyles[1]);

		if (!isQuit) {

						// Rects are fractions of the screen, so layout scales with resolution: on
						// 1920x1080 the start button is at x 76.8, y 918 and measures 480 by 118.8
						// pixels, and all four main buttons share the row at 0.85 of the height.
						if (isMainMenu) {

								//when click on start button then set is only one level now but in future it can be modified
												if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.85f , Screen.width *	0.25f, Screen.height * 0.11f),string.Empty,mySkin.customStyles[2])) {		
				
														// Start loads the scene with build index 1.
														Application.LoadLevel (1);
														if (PlayerPrefs.GetString("Sound Status")==("True")){
																audio.PlayOneShot(btn_click,20f);
															}
										}

						//settings option
									if (GUI.Button (new Rect (Screen.width * 0.26f, Screen.height * 0.85f , Screen.width * 0.25f, Screen.height * 0.11f),string.Empty,mySkin.customStyles[4])) {		
						
							// Clearing isMainMenu hides the main buttons while the settings panel
							// draws.
							Set_Bool = true;
										
										isMainMenu=false;

							if (PlayerPrefs.GetString("Sound Status")==("True")){
								audio.PlayOneShot(btn_click,20f);
							}
				
		}
						
										if (GUI.Button (new Rect (Screen.width * 0.48f, Screen.height * 0.85f , Screen.width *	0.25f, Screen.height *	0.11f),string.Empty,mySkin.customStyles[3])) {
											// Opens an external store page in the system browser;
											// no menu flags change, so the main menu stays up.
											Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
											
											if (PlayerPrefs.GetString("Sound Status")==("True")){
												audio.PlayOneShot(btn_click,20f);
											}
										}


                        if (GUI.Button (new Rect (Screen.width * 0.70f, Screen.height * 0.85f , Screen.width * 0.25f, Screen.height * 0.11f),string.Empty,mySkin.customStyles[5])) {	
							// Help hides the main buttons and shows the full-screen help texture
							// in their place.
							isMainMenuHelp=true;
							isMainMenu=false;
							
							if (PlayerPrefs.GetString("Sound Status")==("True")){
								audio.PlayOneShot(btn_click,20f);
							}
							
						}
				}

			// This is the help menu section of the main menu setting 

			if(isMainMenuHelp){
				
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), helpText);
				
				// Any key or mouse button press closes help and brings the main menu back.
				if (Input.anyKeyDown){
					
					isMainMenuHelp=false;
					isMainMenu=true;
					
					if (PlayerPrefs.GetString("Sound Status")==("True")){
						audio.PlayOneShot(btn_click,20f);
					}
				}
			}
			
			// Each toggle below reads its preference fresh on every pass and draws the style for
			// the current state, so a click shows the other style on the next pass.
			if (Set_Bool) {
									GUI.Box (new Rect (Screen.width * 0.2f, Screen.height * 0.26f, Screen.width * 0.6f, Screen.height * 0.55f),string.Empty,mySkin.customStyles[10]);

					string tmpGetMusic = PlayerPrefs.GetString ("Music On");

					//setting of music on or music off button
					if (tmpGetMusic == ("True")) {
							
						
						if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.57f, Screen.width * 0.1f, Screen.height * 0.07f), string.Empty, mySkin.customStyles[7])) {
									
									// Saves the music choice and activates musicOff at once;
									// BackgroundMusic polls the same key every frame and sets its
									// own musicOff object to match.
									PlayerPrefs.SetString ("Music On", "False");
										musicOff.SetActive(true);
										
										if (PlayerPrefs.GetString("Sound Status")==("True")){
												audio.PlayOneShot(btn_click,20f);}
						} 
					} else {

				if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.57f, Screen.width * 0.1f, Screen.height * 0.07f), string.Empty, mySkin.customStyles[8])) {

										PlayerPrefs.SetString ("Music On", "True");
										musicOff.SetActive(false);
										
										if (PlayerPrefs.GetString("Sound Status")==("True")){
												audio.PlayOneShot(btn_click,20f);}
										}
								}

							//show sound button which will toggle between on or off	
							string tmpGetSound=PlayerPrefs.GetString("Sound Status");
							if(tmpGetSound==("True")){

									if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.46f, Screen.width * 0.1f, Screen.height * 0.07f), string.Empty , mySkin.customStyles[9])) {

										// The sound check that follows reads the value just
										// written, so turning sound off is silent while turning it
										// back on in the branch below plays the click.
										PlayerPrefs.SetString ("Sound Status", "False");
										
										if (PlayerPrefs.GetString("Sound Status")==("True")){
												audio.PlayOneShot(btn_click,20f);}
				} 
				} else {

					if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.46f, Screen.width * 0.1f, Screen.height * 0.07f), string.Empty, mySkin.customStyles[10])) {
									
										PlayerPrefs.SetString ("Sound Status", "True");
										
										if (PlayerPrefs.GetString("Sound Status")==("True")){
												audio.PlayOneShot(btn_click,20f);}
										}
				}

					if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height * 0.68f , Screen.width * 0.16f, Screen.height * 0.1f),string.Empty,mySkin.customStyles[11])) {
									
						// Back closes settings, shows the main menu again and also clears isQuit.
						Set_Bool=false;
										isMainMenu=true;
										isQuit=false;

										if (PlayerPrefs.GetString("Sound Status")==("True")){
												audio.PlayOneShot(btn_click,20f);}
				}
				

		}

				} else {
			//quit the game when press esc			
						GUI.Box (new Rect (Screen.width * 0.2f, Screen.height * 0.26f, Screen.width * 0.6f, Screen.height * 0.55f),string.Empty,mySkin.customStyles[12]);

			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.45f , Screen.width * 0.18f, Screen.height * 0.1f),string.Empty,mySkin.customStyles[13])) {
							
							// Application.Quit closes the built player; in the editor it has no
							// effect.
							Application.Quit();
							
										if (PlayerPrefs.GetString("Sound Status")==("True")){
												audio.PlayOneShot(btn_click,20f);}
						}

			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.18f, Screen.height * 0.1f),string.Empty,mySkin.customStyles[14])){
				
				// Cancel only clears isQuit, so whichever panel was open under the dialog (main,
				// help or settings) is drawn again.
				isQuit =false;
				
				if (PlayerPrefs.GetString("Sound Status")==("True")){
						audio.PlayOneShot(btn_click,20f);}
						
				}
						
				}
	}
}
