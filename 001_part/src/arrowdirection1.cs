using UnityEngine;

public class arrowdirection1 : MonoBehaviour {
	
	public GameObject Hospital_Des;
	public GameObject Objective_Des;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	 // Same as arrowdirection, but keyed on "ArrowDirectionTM". Other values change nothing.
	 if(PlayerPrefs.GetInt("ArrowDirectionTM")== 0)
	 {
	 	Hospital_Des.SetActive(false);
		Objective_Des.SetActive(true);
	  
	 } 
	 
	 if(PlayerPrefs.GetInt("ArrowDirectionTM")== 1)
	 { 
	 	Hospital_Des.SetActive(true);
		Objective_Des.SetActive(false);
	  
	 } 
	
	}
}
