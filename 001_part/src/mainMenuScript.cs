/*
 * Main menu. The start button sets the "Banner" preference to 1 and loads scene index 1. The sound
 * button toggles ses and swaps its background between sound and soundmute. It then either stops
 * every AudioSource found at Awake or restarts this object's audio, and Escape quits.
 */
using UnityEngine;

public class mainMenuScript : MonoBehaviour {
    	

	public GUIStyle car;
	public GUIStyle hillclimbrace;
	public GUIStyle start;
	public GUIStyle soundStyle;
	public Texture sound;
	public Texture soundmute;
	public bool ses = true;

    private AudioSource[] allAudioSources;

	public AudioClip arkases;
	public AudioClip button;
	public GUIStyle rate;

    void Awake()
    {
        // These sources are collected once, so any source created later is not stopped by the mute
        // button.
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
    }
	
	
	// Use this for initialization
	void Start () {
		
		    PlayerPrefs.SetInt("Banner",0);
			if( ses == true)
			{
			soundStyle.normal.background = sound as Texture2D;
			audio.Play();
		
			}
		
	
		
	}
	
	// Update is called once per frame
	void Update () {
		 	
		if(Input.GetKeyUp(KeyCode.Escape) == true)
				{
			  
				Application.Quit();
		
		
				}
						
	}
	
	void OnGUI() 
	{
		
		// Scales GUI coordinates from a 480 by 320 layout: on a 960 by 640 screen every rect
		// doubles, so the start button's corner (80, 150) lands at (160, 300).
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 480.0f, Screen.height / 320.0f, 1)); 
		
		 
		if(GUI.Button(new Rect(80, 150, 140, 80) ,string.Empty,start))
		{
		
			
			PlayerPrefs.SetInt("Banner",1);
			Debug.Log("Banner");
		   audio.PlayOneShot(button);
			
		   Application.LoadLevel(1);
			
			
			
		}
		
		 
		if(GUI.Button(new Rect(210, 210, 240, 80),string.Empty,soundStyle))
		{
			if( ses == true)
			{ 
				
			ses = false;
			
				
			soundStyle.normal.background = soundmute as Texture2D;
				
		 
		
			
			int i = 0;
			while (i < allAudioSources.Length)
			{  
				allAudioSources[i].Stop();
				i++;
			}
		
		
			}
			else {
			
				audio.Play();
			   soundStyle.normal.background = sound as Texture2D;
			   ses = true;
			  
			} 
		} 
	
	}    

 
}
