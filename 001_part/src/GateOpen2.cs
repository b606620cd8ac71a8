/*
 * Runs a timed sequence set up in Start. The object moves toward target at speed units per second
 * every frame, with no condition. The six injured objects are hidden at once and shown after 2
 * seconds by delay1, and delay loads scene index 3 after 8 seconds.
 */
using UnityEngine;

public class GateOpen2 : MonoBehaviour {
	
	public Transform target; 
	
	
	public GameObject injured1;
	public GameObject injured2;
	public GameObject injured3;
	public GameObject injured4;
	public GameObject injured5;
	public GameObject injured6;
	
	public float speed;
	
	// Use this for initialization
	void Start () {
		
		// Invoke finds these methods by name, so renaming delay1 or delay means changing these
		// strings too.
		Invoke("delay1" , 2);
		
		Invoke("delay" , 8);
		
		injured1.SetActive(false);
		injured2.SetActive(false);
		injured3.SetActive(false);
		injured4.SetActive(false);
		injured5.SetActive(false);
		injured6.SetActive(false);
		
		
	}
	 

	
	// Update is called once per frame
	void Update () {
	
	
			float distanceToTravel = speed * Time.deltaTime;
		
			transform.position = Vector3.MoveTowards (transform.position, target.position, distanceToTravel);
	}
	
	public void delay()
	{
	
		Application.LoadLevel(3);
	}
	
	public void delay1()
	{
	
		injured1.SetActive(true);
		injured2.SetActive(true);
		injured3.SetActive(true);
		injured4.SetActive(true);
		injured5.SetActive(true);
		injured6.SetActive(true);
	}
}
