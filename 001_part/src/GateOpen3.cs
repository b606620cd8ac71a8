using UnityEngine;

public class GateOpen3 : MonoBehaviour {
	
	public Transform target; 
	public float speed;
	
	// Use this for initialization
	void Start () {
	}
	 

	
	// Update is called once per frame
	void Update () {
	
	
		// Same as GateOpen, but driven by carcontrolUI1.Gateopen_bool.
		if (carcontrolUI1.Gateopen_bool == true)
		{					
			float distanceToTravel = speed * Time.deltaTime;
		
			transform.position = Vector3.MoveTowards (transform.position, target.position, distanceToTravel);
		}
	}
}
