using UnityEngine;

public class PauseScript : MonoBehaviour {
	public bool isPause;
	public AudioClip buttonClick;
	public GUISkin guiSkin;

	// Use this for initialization
	void Start (){ 
		// timeScale carries over between scene loads, so it is reset here with the stored state
		// flags.
		Time.timeScale = 1;
		PlayerPrefs.SetInt("Pause",0);
		PlayerPrefs.SetInt("LevelClear",0);
		PlayerPrefs.SetInt("GameOver",0);
	}
	void OnGUI()
	{
		GUI.skin = guiSkin;
		// Font size follows screen width, e.g. 20 at 1000 px wide, using integer division.
		guiSkin.customStyles[0].fontSize= Screen.width/50;
		if (!isPause) 
		{
			GUI.Box(new Rect(Screen.width*0,Screen.height*0, Screen.width*1, Screen.height*0.07f), "", guiSkin.customStyles[0]);
		}
		// The pause button is drawn whether or not the game is paused.
		if(GUI.Button(new Rect(Screen.width*0.05f, Screen.height*0.15f, Screen.width*0.1f, Screen.height*0.1f), "", guiSkin.customStyles[8])) // button6
		{// means in game pause button
			PlayerPrefs.SetInt("Pause",1);//Pause menu is appear due to isPause bool value is equal to true
			isPause=true;
			// The click plays only when the stored "Sound Status" is exactly "True".
			if (PlayerPrefs.GetString ("Sound Status") == "True") 
				audio.PlayOneShot(buttonClick,20);
			// Zero timeScale stops physics and deltaTime-based movement. OnGUI keeps running, so
			// the menu still responds.
			Time.timeScale = 0;
		}
		if (!isPause) 
		{
			GUI.Box(new Rect(Screen.width*0,Screen.height*0, Screen.width*1, Screen.height*0.07f), "", guiSkin.customStyles[0]);
		}	
		if (isPause) 
		{
			GUI.Box(new Rect(Screen.width*0.2f,Screen.height*0.25f, Screen.width*0.6f, Screen.height*0.5f), "", guiSkin.customStyles[20]);
			if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.45f, Screen.width*0.18f, Screen.height*0.1f), "", guiSkin.customStyles[21])) // resume
			{// means click on resume means go back to game
				isPause=false;
				Time.timeScale = 1;
				if (PlayerPrefs.GetString ("Sound Status") == "True") 
					audio.PlayOneShot(buttonClick,20);
			}

			if(GUI.Button(new Rect(Screen.width*0.42f, Screen.height*0.45f, Screen.width*0.18f, Screen.height*0.1f), "", guiSkin.customStyles[22])) // restart button7
			{// means click on restart means go to that game again again from beginning
				// timeScale must be restored before loading, or the new scene would start frozen.
				Time.timeScale = 1;
				isPause=false;
				Application.LoadLevel(Application.loadedLevel);
				if (PlayerPrefs.GetString ("Sound Status") == "True") 
					audio.PlayOneShot(buttonClick,20);
			}

			if(GUI.Button(new Rect(Screen.width*0.59f, Screen.height*0.45f, Screen.width*0.18f, Screen.height*0.1f), "", guiSkin.customStyles[23])) // main button8
			{// means click on main means that move on main menu from game
				Time.timeScale = 1;
				isPause=false;
				Application.LoadLevel(0);
				if (PlayerPrefs.GetString ("Sound Status") == "True") 
					audio.PlayOneShot(buttonClick,20);
			}
		} 
	}
}
