/*
 * On every GUI event, draws levelclear on a centred, screen-relative panel and hides item1, which
 * Start had shown.
 */
using UnityEngine;

public class at_script : MonoBehaviour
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
        // Runs on each OnGUI call, so item1 stays hidden.
        item1.SetActive(false);
    }
}
