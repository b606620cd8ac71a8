using UnityEngine;

public class setactive : MonoBehaviour {
public GameObject Screen_On;
public GameObject Screen_Off;
	
	
	// Use this for initialization
	void Start () 
	{
		Screen_On.SetActive(true);
			Screen_Off.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		// The done_2 check comes after done_1, so when both are true Screen_Off ends inactive
		// every frame.
		if(Move.done_1 == true)
		{
			Screen_On.SetActive(false);
			Screen_Off.SetActive(true);
		}
		if(Move1.done_2 == true)
		{
			Screen_Off.SetActive(false);
		}
	}
}
