/*
 * Turns about z at 50 degrees per second and moves y at 2 units per second, heading down above 34
 * and up below 32.62707.
 */
using UnityEngine;

public class arrowScript3 : MonoBehaviour {
	private float y;
	public bool up = true;
	// Use this for initialization
	void Start () {
		y = transform.position.y;
	}
	void FixedUpdate () {
		transform.Rotate(0f,0f, Time.deltaTime * 50);
		if(up)
		{
			y += Time.deltaTime*2;
		}
		else
		{
			y -= Time.deltaTime*2;
		}
		if(transform.position.y >= 34)
		{
			up = false;	
		}
		else if(transform.position.y <=32.62707)
		{
			up = true;
		}
		transform.position = new Vector3(transform.position.x,y,transform.position.z);
	}
}
