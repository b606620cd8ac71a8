/*
 * Watches one level's end conditions from the object it is attached to. Each frame Timer grows by
 * deltaTime, and in scenes new1 through new10 a position threshold, once crossed, stores the next
 * scene's unlock key with PlayerPrefs.Save and switches to levelMenu, or to mainMenu from new10. A
 * Finish-tagged trigger contact sets complete, which OnGUI ranks above a timeout after time
 * seconds and above the static Reached failure flag. On completion it sets the s3 key, where
 * finishScript sets s2.
 */
using UnityEngine;
using UnityEngine.UI;

public class finishScript1 : MonoBehaviour
{
    //PUBLIC
    public GUISkin guiSkin;
    /// <summary>
    /// All three panels share one rectangle, so only the chosen texture differs between outcomes.
    /// </summary>
    public Texture levelclear, TimeOut, LevelFail;
    public bool complete;
    public float Timer;
    public static bool check;

    public PatientScript PatientScriptobject;


    public float time = 40f;

    //PRIVATE
    private bool UnityAd;
    private string levelname;
    /// <summary>
    /// Shared by every instance of this class and kept across scene loads; only its initializer
    /// assigns it here.
    /// </summary>
    public static bool Reached = false;

    void Start()
    {
        // Resets timeScale to 1 at each scene start, so deltaTime advances Timer at real-time
        // rate.
        Time.timeScale = 1;
        PlayerPrefs.GetInt("LevelClear", 0);
        levelname = Application.loadedLevelName;



    }

    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.tag == "Finish")
        {
            print("ahjhaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            // Never cleared in this class, so once set, the completion panel keeps showing.
            complete = true;
        }

    }

    void Update()
    {
        Timer += Time.deltaTime;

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
            // Only new2 uses >=, so standing at z = -242 already ends it, while z = -242.5 does
            // not.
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
                // Both conditions must hold in the same frame: z 500 with y 200 does not unlock
                // new9.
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
                // Final scene: no key is saved before mainMenu loads.
                Application.LoadLevel("mainMenu");
            }
        }




        if (levelname == "new3")
        {
            // Unlike the others, new3 ends when x shrinks below -220, for example at x = -221.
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
    /// May be called several times per frame; the branch order means a completed level never shows
    /// the timeout panel, even when Timer exceeds time.
    /// </summary>
    void OnGUI()
    {


        if (complete)
        {

            // Re-applied on every GUI call while the panel is shown, locking the position and
            // rotation of this body.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            PlayerPrefs.SetInt("show", 1);
            GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), levelclear);
            // Set but not saved here; it persists only if PlayerPrefs is saved later, including
            // Unity's save on quit.
            PlayerPrefs.SetInt("s3", 1);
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
                // Reloads by build index, which creates fresh instances, so Timer returns to 0 and
                // complete to false.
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
