/*
 * While the collider last seen entering this trigger is still inside and tagged "target2", the
 * static mission_bool and the "MissionComplete" preference are set to true and 1, after Start has
 * cleared them. Separately, the object slides toward target at speed units per second while
 * carcontrolUI.Gateopen_bool_o is true.
 */
using UnityEngine;

public class GateOpen4 : MonoBehaviour {
	
	public Transform target; 
	
	public float speed;
	
	public static bool mission_bool;
	
	
	private bool inTrigger;
	public Collider object_pick;
	
	// Use this for initialization
	void Start () {
	
		mission_bool = false;
		PlayerPrefs.SetInt("MissionComplete",0);
	}
	
	// Update is called once per frame
	void Update () {
	
		TriggerTag ();
	
		if (carcontrolUI.Gateopen_bool_o == true)
		{					
			float distanceToTravel = speed * Time.deltaTime;
		
			transform.position = Vector3.MoveTowards (transform.position, target.position, distanceToTravel);
			
		
		}
	}
	
	void OnTriggerEnter(Collider other)
	{ 
		inTrigger = true; 
		
		object_pick = other.collider; 		
	}	
	
	void OnTriggerExit(Collider other)
	{
		inTrigger = false; 
	}
	
	
	
	public void TriggerTag()
	{
		
		if(inTrigger == true &&  object_pick != null)
		{
			if(object_pick.tag == "target2")
			{
				mission_bool = true;
				PlayerPrefs.SetInt("MissionComplete",1);
				
				
			}
			
			
		}  
 
		
	}  
	
	
	
}
