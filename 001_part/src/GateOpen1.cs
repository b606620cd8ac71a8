/*
 * Slides this object toward target at speed units per second while carcontrolUI.Gateopen_bool_o is
 * true, and shows Screen_On in place of Screen_Off. Each frame TriggerTag checks the collider last
 * seen entering this trigger. If that collider is still inside and tagged "target2", mission_bool
 * and the "MissionComplete" preference become true and 1, after Start has reset them.
 */
using UnityEngine;

public class GateOpen1 : MonoBehaviour {
	
	public Transform target; 
	
	public float speed;
	
	public GameObject Screen_On;
	public GameObject Screen_Off;
	
	public static bool mission_bool;
	
	private bool inTrigger;
	public Collider object_pick;
	
	// Use this for initialization
	void Start () {
	
		Screen_On.SetActive(false);
		Screen_Off.SetActive(true);
		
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
			
			Screen_On.SetActive(true);
			Screen_Off.SetActive(false);
		}
	}
	
	
	void OnTriggerEnter(Collider other)
	{ 
		inTrigger = true; 
		
		// Only the latest entering collider is kept, and exiting clears inTrigger but not this
		// field.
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
