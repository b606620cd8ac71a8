/*
 * Counts seconds in timer every frame; a Player-tagged collider entering this trigger sets check
 * and logs whether timer stayed within time.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    //PUBLIC
    public float timer;
    public float time = 5f;

    public bool check;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        timer += Time.deltaTime;
    }


    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            check = true;
            // The limit is inclusive: timer 5.0 with time 5 logs Pass.
            if (timer <= time)
            {
                Debug.Log("Pass");
            }
            else
            {
                Debug.Log("Fail");
            }
        }

    }

}
