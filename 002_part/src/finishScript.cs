/*
 * Ends a level for the object it sits on, in three ways. Update adds frame time to Timer and, in
 * scenes new1 to new10, watches this transform's position against a per-scene threshold; crossing
 * it saves an unlock key for the next scene to PlayerPrefs and loads levelMenu, except new10,
 * which loads mainMenu without saving. OnTriggerEnter sets complete on touching a Finish-tagged
 * collider. OnGUI then shows one panel in priority order: completion, timeout once Timer exceeds
 * time, or failure while the static Reached is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class finishScript : MonoBehaviour
{
    //PUBLIC
    public GUISkin guiSkin;
    public Texture levelclear, TimeOut, LevelFail;
    public bool complete;
    /// <summary>
    /// Seconds since this instance began updating; only the failure retry button zeroes it here,
    /// otherwise a scene reload restarts it.
    /// </summary>
    public float Timer;
    public static bool check;

    public PatientScript PatientScriptobject;

    /// <summary>
    /// Timeout in seconds: with 40, the timeout panel appears once Timer passes 40, unless complete
    /// is set.
    /// </summary>
    public float time = 40f;
                             

    //PRIVATE
    private bool UnityAd;
    private string levelname;

    /// <summary>
    /// Static, so it keeps its value across scene loads in the same run; this class never sets it.
    /// </summary>
    public static bool Reached = false;

    void Start()
    {
        // deltaTime scales with timeScale, so if it were left at 0, Timer would never advance and
        // the timeout could not trigger.
        Time.timeScale = 1;
        PlayerPrefs.GetInt("LevelClear", 0);
        levelname = Application.loadedLevelName;

     

    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Finish")
        {
            print("ahjhaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            complete = true;
        }

    }

    void Update()
    {
        Timer += Time.deltaTime;

        // Scene blocks are independent and run every frame, and the first frame past a threshold
        // saves and loads. In new2, z = -242 exactly already counts, as only that check uses >=.
        if (levelname == "new1")
        {
            if (transform.position.z > -409)
            {
                PlayerPrefs.SetInt("show", 1);
                PlayerPrefs.SetInt("new2", 1);
                PlayerPrefs.Save();//<==========(unity save)
                Application.LoadLevel("levelMenu");

            }
        }
        if (levelname == "new2")
        {
            if (transform.position.z >= -242)
            {
                PlayerPrefs.SetInt("new3", 1);
                PlayerPrefs.Save();//<==========(unity save)
                Application.LoadLevel("levelMenu");

            }
        }
        if (levelname == "new4")
        {
            if (transform.position.z > 19)
            {
                PlayerPrefs.SetInt("new5", 1);
                PlayerPrefs.Save();//<==========(unity save)
                Application.LoadLevel("levelMenu");

            }
        }
        if (levelname == "new5")
        {
            if (transform.position.z > -820)
            {
                PlayerPrefs.SetInt("new6", 1);
                PlayerPrefs.Save();//<==========(unity save)
                Application.LoadLevel("levelMenu");

            }
        }
        if (levelname == "new6")
        {
            if (transform.position.z > 200)
            {
                PlayerPrefs.SetInt("new7", 1);
                PlayerPrefs.Save();//<==========(unity save)
                Application.LoadLevel("levelMenu");

            }
        }
        if (levelname == "new7")
        {
            if (transform.position.z > 1040)
            {
                PlayerPrefs.SetInt("new8", 1);
                PlayerPrefs.Save();//<==========(unity save)
                Application.LoadLevel("levelMenu");

            }
        }
        if (levelname == "new8")
        {
            if (transform.position.z > 440)
            {
                // new8 needs both z above 440 and y above 228; passing the z line lower down does
                // nothing.
                if (transform.position.y > 228)
                {
                    PlayerPrefs.SetInt("new9", 1);
                    PlayerPrefs.Save();//<==========(unity save)
                    Application.LoadLevel("levelMenu");
                }
            }
        }
        if (levelname == "new10")
        {
            if (transform.position.z > 4998)
            {
                Application.LoadLevel("mainMenu");
            }
        }




        if (levelname == "new3")
        {
            // new3 is tested on x and downward: it ends once x falls below -220.
            if (transform.position.x < -220)
            {
                PlayerPrefs.SetInt("new4", 1);
                PlayerPrefs.Save();//<==========(unity save)
                Application.LoadLevel("levelMenu");

            }
        }
        if (levelname == "new9")
        {
            if (transform.position.z > 2655.299)
            {
                PlayerPrefs.SetInt("new10", 1);
                PlayerPrefs.Save();//<==========(unity save)
                Application.LoadLevel("levelMenu");

            }
        }



    }


    /// <summary>
    /// The else-if chain shows at most one panel per GUI pass; a completed run keeps showing
    /// completion after Timer passes time.
    /// </summary>
    void OnGUI()
    {


        if (complete)
        {

            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            PlayerPrefs.SetInt("show", 1);
            // At 1920x1080 the panel is 768x756 at (576, 162), centred; the buttons are 384x108 at
            // x 768.
            GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), levelclear);
            PlayerPrefs.SetInt("s2", 1);
            if (GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.40f, Screen.width * 0.20f, Screen.height * 0.10f), string.Empty, guiSkin.customStyles[1]))
            {

              Application.LoadLevel("levely");
                PlayerPrefs.SetInt("GameOver", 1);
            }
            if (GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.60f, Screen.width * 0.20f, Screen.height * 0.10f), string.Empty, guiSkin.customStyles[2]))
            {
                Application.LoadLevel(0);
                PlayerPrefs.SetInt("GameOver", 1);
            }

        }

        else if (Timer > time)
        {

            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), TimeOut);

            if (GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.60f, Screen.width * 0.20f, Screen.height * 0.10f), string.Empty, guiSkin.customStyles[0]))
            {
                // Reloading makes fresh instances, so Timer and complete restart, but the static
                // Reached keeps its value, so a true Reached shows the failure panel again at
                // once.
                Application.LoadLevel(Application.loadedLevel);
                PlayerPrefs.SetInt("GameOver", 1);
            }


        }
        else if (Reached)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), LevelFail);
            if (GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.40f, Screen.width * 0.20f, Screen.height * 0.10f), string.Empty, guiSkin.customStyles[1]))
            {

                Application.LoadLevel(Application.loadedLevel);
                PlayerPrefs.SetInt("GameOver", 1);
                Timer = 0;

            }

        }

    }


}
