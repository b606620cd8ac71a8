using UnityEngine;

public class GateOpen : MonoBehaviour {
	
	public Transform target; 
	public float speed;
	
	// Use this for initialization
	void Start () {
	}
	 

	
	// Update is called once per frame
	void Update () {
	
	
		// Slides toward target at speed units per second while the flag is set, and stops on
		// arrival.
		if (carcontrolUI.Gateopen_bool == true)
		{					
			float distanceToTravel = speed * Time.deltaTime;
		
			transform.position = Vector3.MoveTowards (transform.position, target.position, distanceToTravel);
		}
	}
}
