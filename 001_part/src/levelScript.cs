/*
 * Level-select screen. Each frame it reads the preferences "s2" to "s10". For each one equal to 1
 * it activates levelNobject and hides kilitN's renderer, and otherwise it deactivates
 * levelNobject. A left click casts a ray from the main camera, and hitting an object named
 * "level1" to "level10" calls the matching calbekle method. That method plays the click sound,
 * sets isloadingScreen so OnGUI covers the screen with the loading texture, and loads scene "a1"
 * to "a10".
 */
using UnityEngine;

public class levelScript : MonoBehaviour
{
	public RaycastHit hit;
	
	public GameObject level2object;
	public GameObject level3object;
	public GameObject level4object;
	public GameObject level5object;
	public GameObject level6object;
	public GameObject level7object;
	public GameObject level8object;
	public GameObject level9object;
	public GameObject level10object;

	public GameObject kilit2;
	public GameObject kilit3;
	public GameObject kilit4;
	public GameObject kilit5;
	public GameObject kilit6;
	public GameObject kilit7;
	public GameObject kilit8;
	public GameObject kilit9;
	public GameObject kilit10;
	
	public AudioClip click;
	
	public Texture loadingScreen;
	public bool isloadingScreen;

	void Start()
	{
		// Resources.Load looks for an asset named "loading" in a Resources folder, and
		// loadingScreen ends up null if none exists or it is not a Texture.
		loadingScreen = Resources.Load("loading") as Texture;
	} 
	
	void Update()
	{

		// PlayerPrefs.GetInt returns 0 for a key never stored, so levels 2 to 10 start inactive
		// until something saves 1.
		int a2 = PlayerPrefs.GetInt("s2");
		int a3 = PlayerPrefs.GetInt("s3");
		int a4 = PlayerPrefs.GetInt("s4");
		int a5 = PlayerPrefs.GetInt("s5");
		int a6 = PlayerPrefs.GetInt("s6");
		int a7 = PlayerPrefs.GetInt("s7");
		int a8 = PlayerPrefs.GetInt("s8");
		int a9 = PlayerPrefs.GetInt("s9");
		int a10 = PlayerPrefs.GetInt("s10");
	
		// Only the value 1 unlocks, and any other value leaves the level object inactive. Nothing
		// in this class turns a kilit renderer back on, so it stays hidden once its level has been
		// unlocked in this scene.
		if(a2 == 1)
		{
			level2object.active = true;
			kilit2.renderer.enabled = false;
			
		}
		else 
		{
			level2object.active = false;
		} 

		if(a3 == 1)
		{
			level3object.active = true;
			kilit3.renderer.enabled = false;
		}
		else 
		{
			level3object.active = false;
		} 
		
		if(a4 == 1)
		{
			level4object.active = true;
			kilit4.renderer.enabled = false;
		}
		else 
		{
			level4object.active = false;
		} 
		
		if(a5 == 1)
		{
			level5object.active = true;
			kilit5.renderer.enabled = false;
		}
		else 
		{
			level5object.active = false;
		} 
		
		if(a6 == 1)
		{
			level6object.active = true;
			kilit6.renderer.enabled = false;
		}
		else 
		{
			level6object.active = false;
		} 
		
		if(a7 == 1)
		{
			level7object.active = true;
			kilit7.renderer.enabled = false;
		}
		else 
		{
			level7object.active = false;
		} 
		
		if(a8 == 1)
		{
			level8object.active = true;
			kilit8.renderer.enabled = false;
		}
		else 
		{
			level8object.active = false;
		} 
		
		if(a9 == 1)
		{
			level9object.active = true;
			kilit9.renderer.enabled = false;
		}
		else 
		{
			level9object.active = false;
		} 
		
		if(a10 == 1)
		{
			level10object.active = true;
			kilit10.renderer.enabled = false;
		}
		else 
		{
			level10object.active = false;
		} 
		
		if (Input.GetMouseButtonDown(0)) 
		{                 
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);            
			// The ray reaches at most 100 units, and the hit GameObject's name, not its tag,
			// decides which level loads. level1 is not gated by any preference here.
			if (Physics.Raycast(ray, out hit, 100)) 
			{                
				if(hit.collider.gameObject.name == "level1")
				{
					calbekle();
				}
				
				if(hit.collider.gameObject.name == "level2")
				{
					calbekle2();
				}
				
				
				if(hit.collider.gameObject.name == "level3")
				{
					calbekle3();
				}
				
				if(hit.collider.gameObject.name == "level4")
				{
					calbekle4();
				}
				
				if(hit.collider.gameObject.name == "level5")
				{
					calbekle5();
				}
				
				if(hit.collider.gameObject.name == "level6")
				{
					calbekle6();
				}
				
				if(hit.collider.gameObject.name == "level7")
				{
					calbekle7();
				}
				
				if(hit.collider.gameObject.name == "level8")
				{
					calbekle8();
				}
				
				if(hit.collider.gameObject.name == "level9")
				{
					calbekle9();
				}
				
				if(hit.collider.gameObject.name == "level10")
				{
					calbekle10();
				}
			}  
		} 
	}
	

	
	void calbekle()
	{
		audio.PlayOneShot(click);
		// OnGUI reads this flag and draws loadingScreen over the whole screen for as long as this
		// object exists.
		isloadingScreen=true;
		Application.LoadLevel("a1");
	}
	
	void calbekle2()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a2");
	}
	
	void calbekle3()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a3");
	}
	
	void calbekle4()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a4");
	}
	
	void calbekle5()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a5");
	}
	
	void calbekle6()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a6");
	}
	
	void calbekle7()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a7");
	}
	
	void calbekle8()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a8");
	}
	
	void calbekle9()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a9");
	}
	
	void calbekle10()
	{
		audio.PlayOneShot(click);
		isloadingScreen=true;
		Application.LoadLevel("a10");
	}
	
	void OnGUI()
	{
		if ( isloadingScreen )
			ShowLoading();
	}


	
	void ShowLoading()
	{	
		// The rectangle spans the screen in pixels, so the texture is stretched to the current
		// resolution.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height) ,loadingScreen);
	}
	
}
