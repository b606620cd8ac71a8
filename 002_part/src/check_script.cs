/*
 * Draws a level-clear image on a centred panel with two skin-styled buttons, the upper loading the
 * next scene by build index and the lower loading scene 0; item1 is shown at Start and hidden on
 * each GUI pass.
 */
using UnityEngine;

public class check_script : MonoBehaviour
{

    public GameObject item1;
    public   Texture levelclear;
    public GUISkin guiSkin;
    // Use this for initialization
    void Start()
    {

        item1.SetActive(true);
    }

    void OnGUI()
    {


        GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.7f), levelclear);

        // guiSkin needs at least three custom styles for these indices.
        if (GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.40f, Screen.width * 0.20f, Screen.height * 0.10f), string.Empty, guiSkin.customStyles[1]))
        {
            Application.LoadLevel(Application.loadedLevel + 1);

        }
        if (GUI.Button(new Rect(Screen.width * 0.40f, Screen.height * 0.60f, Screen.width * 0.20f, Screen.height * 0.10f), string.Empty, guiSkin.customStyles[2]))
        {
            Application.LoadLevel(0);
        }
        item1.SetActive(false);
    }
}
