/*
 * Draws a full-screen menu on every OnGUI call: the background, then three skinned buttons down
 * the left edge, one loading the "levely" scene and two opening web pages. Their images come from
 * skin.customStyles[0] to [2].
 */
using UnityEngine;

public class gui : MonoBehaviour {
	public Texture background;
	public GUISkin skin;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update(){

	}
	void OnGUI(){
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
		// Each Rect is a fraction of the screen size, so the layout scales; on a 1920x1080 screen
		// this button sits at (19.2, 540) and measures 537.6 by 151.2.
		if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.5f, Screen.width * 0.28f, Screen.height * 0.14f), string.Empty, skin.customStyles[0]))
        {
			Application.LoadLevel("levely");			 		
		}
		if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.65f, Screen.width * 0.238f, Screen.height * 0.14f), string.Empty, skin.customStyles[1]))
        {
			Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.exampledev.offroad.hill.climb.rescue911");			 		
		}
		if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.14f), string.Empty, skin.customStyles[2]))
        {
			Application.OpenURL("https://play.google.com/store/search?q=exampledev&c=apps");			 		
		}
	}
}
