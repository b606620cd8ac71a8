/*
 * Drives level progress and the end-of-level overlays for the object it is attached to. Start
 * reads the loaded scene name once. Each Update adds to Timer and, for that scene, checks one
 * position threshold; once it is crossed, Update saves the next unlock key and loads the level
 * menu, or the main menu for "new10". OnTriggerEnter sets complete when the object touches a
 * "Finish"-tagged collider. OnGUI then shows one overlay, checked in this order: cleared, timed
 * out once Timer exceeds time, then the static Reached flag.
 */
using UnityEngine;

public class finishScript9 : MonoBehaviour
{
    bool UnityAd;
    string levelname;
    public GUISkin guiSkin;
    public Texture levelclear;
    public Texture TimeOut;
    public Texture LevelFail;
    public bool complete;
    /// <summary>
    /// Being static, Reached is shared by every instance and keeps its value across scene loads;
    /// nothing shown here sets it back to false.
    /// </summary>
    public static bool Reached = false;
    /// <summary>
    /// Seconds allowed before the timeout overlay appears; being public, the Inspector value
    /// replaces the default of 40.
    /// </summary>
    public float time = 40;
    public float Timer;
    public static bool check;
    public PatientScript PatientScriptobject; 
    void Start()
    {
        // Time.timeScale is global and outlives scene loads, so it is set back to 1 here;
        // otherwise Time.deltaTime, and with it Timer, could stay frozen.
        Time.timeScale = 1;
        int OneStar = PlayerPrefs.GetInt("LevelClear", 0);
        // Update matches scenes by exact name, so a scene that is not listed there never unlocks
        // anything.
        levelname = Application.loadedLevelName;
    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == ("Finish"))
        {
            print("ahjhaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            complete = true;
        }
    }
    void Update()
    {
        // Timer keeps growing after completion, but OnGUI tests complete first, so the cleared
        // overlay is never replaced by the timeout one.
        Timer += Time.deltaTime;

        // Each scene has its own axis and threshold; for example, in "new1" a z of -400 passes the
        // -409 test, while -410 does not.
        if (levelname == "new1")
        {
            if (transform.position.z > -409)
            {
                PlayerPrefs.SetInt("show", 1);
                PlayerPrefs.SetInt("new2", 1);
                PlayerPrefs.Save();

                Application.LoadLevel("levelMenu");
            }
        }
        if (levelname == "new2")
        {
            // This is the only test that uses >=, so a z of exactly -242 also counts.
            if (transform.position.z >= -242)
            {
                PlayerPrefs.SetInt("new3", 1);
                PlayerPrefs.Save();

                Application.LoadLevel("levelMenu");
            }
        }
        if (levelname == "new4")
        {
             
            if (transform.position.z > 19)
            {
                PlayerPrefs.SetInt("new5", 1);
                PlayerPrefs.Save();

                Application.LoadLevel("levelMenu");
            }
        }
        if (levelname == "new5")
        {
              
            if (transform.position.z > -820)
            {
                PlayerPrefs.SetInt("new6", 1);
                PlayerPrefs.Save();

                Application.LoadLevel("levelMenu");
            }
        }
        if (levelname == "new6")
        {
             
            if (transform.position.z > 200)
            {
                PlayerPrefs.SetInt("new7", 1);
                PlayerPrefs.Save();

                Application.LoadLevel("levelMenu");
            }
        }
        if (levelname == "new7")
        {
               
            if (transform.position.z > 1040)
            {
                PlayerPrefs.SetInt("new8", 1);
                PlayerPrefs.Save();

                Application.LoadLevel("levelMenu");
            }
        }
        if (levelname == "new8")
        {
            if (transform.position.z > 440)
            {

                // Both conditions must hold, for example z 450 and y 230; a z of 450 with y 200
                // does nothing.
                if (transform.position.y > 228)
                {
                    PlayerPrefs.SetInt("new9", 1);
                    PlayerPrefs.Save();

                    Application.LoadLevel("levelMenu");
                }
            }
        }
        if (levelname == "new10")
        {

            // This is the last scene in the chain, so it saves no unlock key and returns to the
            // main menu.
            if (transform.position.z > 4998)
            {
                Application.LoadLevel("mainMenu");
                
            }
        }
        if (levelname == "new3")
        {

            // Progress here is measured along x, decreasing, so the player must move below -220.
            if (transform.position.x < -220)
            {
                PlayerPrefs.SetInt("new4", 1);
                PlayerPrefs.Save();

                Application.LoadLevel("levelMenu");
            }
        } 
        if (levelname == "new9")
        {
            if (transform.position.z > 2655.299)
            {
                PlayerPrefs.SetInt("new10", 1);
                PlayerPrefs.Save();

                Application.LoadLevel("levelMenu");
            }
        }

    }
    void OnGUI()
    {
        if (complete == true)
        {
            
            // Freezing every position and rotation axis holds the body in place while the overlay
            // is shown; this runs on every OnGUI call.
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

            PlayerPrefs.SetInt("show", 1);
            GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), levelclear);
            // These PlayerPrefs writes are not followed by Save here, so they reach disk only on a
            // later Save or when Unity writes on quit.
            PlayerPrefs.SetInt( "s11", 1);
            // The button images come from guiSkin.customStyles, so the skin needs at least three
            // entries or the index throws.
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[1]))
            {
                Application.LoadLevel("levely");
                PlayerPrefs.SetInt("GameOver", 1);
            }
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
            {
                // Index 0 is the first scene in the build settings.
                Application.LoadLevel(0);
                PlayerPrefs.SetInt("GameOver", 1);
            }
        }
        else if (Timer > time)
        {
            // This is reached only when the level is not complete and Timer has passed time.
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

            GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), TimeOut);
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[0]))
            {
                Application.LoadLevel(Application.loadedLevel);
                PlayerPrefs.SetInt("GameOver", 1);
            }
        }
        else if (Reached)
        {
            // Unlike the other two overlays, this one leaves the rigidbody free to move.
            GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), LevelFail);
            
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[1]))
            {
                // Reloads the current scene by build index, so the player tries the level again.
                Application.LoadLevel(Application.loadedLevel);
                PlayerPrefs.SetInt("GameOver", 1);

                this.Timer = 0;
            }


        }
    }
}
