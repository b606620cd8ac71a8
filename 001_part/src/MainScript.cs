/*
 * Draws a menu on a 480x320 virtual canvas scaled to the screen, with start, sound-toggle and rate
 * buttons, and quits on Escape. The sound toggle stops every AudioSource gathered in Awake, but
 * unmuting restarts only this object's source.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {
	
	public GUIStyle car;
	public GUIStyle hillclimbrace;
	public GUIStyle start;
	public GUIStyle soundStyle;
	public Texture sound;
	public Texture soundmute;
	public bool ses = true;
	AudioSource[] allAudioSources;
	public AudioClip arkases;
	public AudioClip button;

	public GUIStyle rate;

	void Awake () {
		// Gathered once, so sources created after Awake are not stopped by the mute button.
		allAudioSources = FindObjectsOfType(typeof (AudioSource)) as AudioSource[];
	}

	// Use this for initialization
	void Start () {
		if (ses == true) {
			soundStyle.normal.background = sound as Texture2D;
			audio.Play();
		}
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape) == true)
			Application.Quit ();
	}

	//OnGUI
	void OnGUI () {
		// Scales the fixed layout to any screen; on 960x640 each layout unit becomes 2 pixels.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width /480f, Screen.height /320f, 1));
		GUI.Box (new Rect (10,100,200,200) , "", car);
		GUI.Box (new Rect (180,65,400,250) , "", hillclimbrace);

		if (GUI.Button (new Rect(90,100,180,80), "", start)){ 
			audio.PlayOneShot(button);
			Application.LoadLevel ("levely");
		}


		if (GUI.Button (new Rect(380,30,70,40), "", soundStyle)) {
			if (ses == true) {
				ses = false;
				soundStyle.normal.background = soundmute as Texture2D;
				for (int i=0 ; i< allAudioSources.Length ; i++) {
					allAudioSources [i].Stop ();
				}
			} else {
				audio.Play();
				soundStyle.normal.background = sound as Texture2D;
				ses = true;
			}
		}


		if (GUI.Button (new Rect (150, 230, 140, 80), "", rate)) {
			// The rate click sound checks ses, unlike the start button's.
			if (ses == true) {
				audio.PlayOneShot(button);
			}
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.quameza.carclimbracing");
		}
	}
}
