/*
 * Spins the object about z at 50 degrees per second and bobs it at 2 units per second between y
 * 54.57 and 56.5, turning back once a bound is passed.
 */
using UnityEngine;

public class arrowScript : MonoBehaviour {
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
		if(transform.position.y >= 56.5)
		{
			up = false;	
		}
		else if(transform.position.y <=54.57)
		{
			up = true;
		}
		transform.position = new Vector3(transform.position.x,y,transform.position.z);
	}
}
