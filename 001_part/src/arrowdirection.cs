using UnityEngine;

public class arrowdirection : MonoBehaviour {
	
	public GameObject Hospital_Des;
	public GameObject Objective_Des;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	 // 0 shows the objective arrow and 1 the hospital arrow. Any other value leaves both as they
	 // were.
	 if(PlayerPrefs.GetInt("ArrowDirection")== 0)
	 {
	 	Hospital_Des.SetActive(false);
		Objective_Des.SetActive(true);
	  
	 }
	 
	 else if(PlayerPrefs.GetInt("ArrowDirection")== 1)
	 { 
	 	Hospital_Des.SetActive(true);
		Objective_Des.SetActive(false);
	  
	 } 
	
	
	}
}
