/*
 * Draws the player's health bar and the pause and game-over overlays. The static playerHealth
 * starts at 1000 and sizes the bar on each GUI pass. Pausing by button or Escape sets isPause,
 * sets Time.timeScale to 0 and freezes this rigidbody, and resuming undoes all three. Once
 * playerHealth is 0 or below, a game-over panel offers a restart or the "main" scene.
 */
using UnityEngine;
using System.Collections;
 
public class ppp : MonoBehaviour 
{
    public float currentHealth;
    private int btnHealthX;
    private int btnHealthY;
    private int btnHealthWidth;
    private int btnHealthHeight;
    public Texture clockBG;
    public Texture clockFG;
    
    public static float playerHealth;
    public static bool isPause;
    public Texture texBG;
	public Texture pause;
	public Texture gameOver;
		
	private int score;
	private int bestScore;

	  
	public GUISkin guiSkin;
	
	private bool showAdd;
 

    public void Start()
    {
		showAdd = true;
		
        isPause = false;
		
		playerHealth= 1000;
		currentHealth = playerHealth;
		
		// Bar geometry scales with screen height only: at 640 pixels high the frame is 212 by 27
		// pixels at (108, 41).
		btnHealthWidth = (int)(Screen.height * 0.332f) ;
		btnHealthHeight = (int)(Screen.height * 0.043f) ;
		btnHealthX = (int) (Screen.height * 0.17f);
		btnHealthY = (int) (Screen.height * 0.065f);

    }


    public void Update()
    {
        // GetKeyDown is true only on the frame Escape goes down, so each press flips isPause once, and
        // time and this rigidbody freeze and thaw with it as with the buttons. Toggling stops once
        // health reaches 0.
        if (Input.GetKeyDown(KeyCode.Escape) && playerHealth > 0)
        {
            isPause = !isPause; //reverse the values
            Time.timeScale = isPause ? 0 : 1;
            rigidbody.constraints = isPause ? RigidbodyConstraints.FreezeAll : RigidbodyConstraints.None;
        }
    }
	
	

    public void OnGUI()
    {
		
		GUI.skin = guiSkin;
				
		 
        // The pause button is shown only while playing, and paused or dead states fall to the else
        // branch.
        if (!isPause && playerHealth > 0)
        {
            if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.height * 0.12f, Screen.height * 0.1f), " ",guiSkin.customStyles[2]))
            {
				
				showAdd = true;
				isPause = true;
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
             	Time.timeScale = 0;
				print("pause clicked");
				
				// showAdd was set true just above, so "Pause" is stored as 1 on every pause click.
				if(showAdd == true)
				{
					PlayerPrefs.SetInt("Pause",1);
					showAdd = false;
				}
            }
        }
        else
        {

		
            if (isPause)
            {
				
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height) ,texBG);
				
				GUI.DrawTexture(new Rect(Screen.height* 0.525f,Screen.height * 0.15f, Screen.height * 0.65f, Screen.height * 0.2f) ,pause);
				
				if(GUI.Button(new Rect(Screen.width* 0.16f, Screen.height * 0.45f, Screen.height * 0.3f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[3]))
                {
					
					AudioListener.volume=1;
					rigidbody.constraints = RigidbodyConstraints.None;
                    Time.timeScale = 1;
					
                    isPause = false;

                }
				
				// Time.timeScale is global and carries over into the next scene, so it is set back
				// to 1 before leaving.
				if(GUI.Button(new Rect(Screen.width* 0.66f, Screen.height * 0.45f, Screen.height * 0.3f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[0]))
				{
					StartCoroutine(Load());
					isPause = false;
					Time.timeScale = 1;
					Application.LoadLevel("main");
				}
				
				
			}   
			
			
			
            if (playerHealth <= 0)
            {
				
				if(score > bestScore)
				{
					bestScore = score;
					PlayerPrefs.SetInt("bestScore",bestScore);
					PlayerPrefs.Save();
				
				}
				

                     
				  
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texBG);

				GUI.DrawTexture(new Rect(Screen.height* 0.525f,Screen.height * 0.15f, Screen.height * 0.65f, Screen.height * 0.2f) ,gameOver);
				
				if(GUI.Button(new Rect(Screen.width* 0.26f, Screen.height * 0.45f, Screen.height * 0.3f, Screen.height * 0.1f),"RESTART"))
				{
					StartCoroutine(Load());
					isPause = false;
					// Restart reloads whichever scene index is currently loaded.
					Application.LoadLevel(Application.loadedLevel);
				}
				
				if(GUI.Button(new Rect(Screen.width* 0.56f, Screen.height * 0.45f, Screen.height * 0.3f, Screen.height * 0.1f),"MENU"))
				{
					StartCoroutine(Load());
					Application.LoadLevel("main");
				}
		
	
            }

        }
		
		
		if(playerHealth == 1000 || playerHealth != 0)
		{
			// Width is the health fraction times the frame width over 1.23: full health on a
			// 212-pixel frame gives 1000 / 1000 * 212 / 1.23, about 172 pixels, and 500 health
			// gives about 86.
			currentHealth = playerHealth / 1000 *  btnHealthWidth / 1.23f ;
		}
		else 
		{
			currentHealth = playerHealth;
			currentHealth = playerHealth / 1000 *  btnHealthWidth / 1.23f ;
		}
		
		
		
		// The fill is drawn before clockBG so the frame sits on top. Its rect height works out
		// negative, so 27 gives 27 - 43.2 = -16.2.
		GUI.DrawTexture(new Rect( Screen.height* 0.21f,btnHealthY + btnHealthY * 0.55f, currentHealth, btnHealthHeight - btnHealthHeight * 1.6f), clockFG); 
        GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
		
    }

   
    public void DrawPauseDialog()
    {
    }
	
	public IEnumerator  Load()
	{ 
		// Starts the large handheld activity indicator, then yields a single WaitForSeconds(0) and
		// ends without stopping it.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large); 
		Handheld.StartActivityIndicator();
		 
		yield return new WaitForSeconds (0);
		
			
	}
	
	      
    
}
