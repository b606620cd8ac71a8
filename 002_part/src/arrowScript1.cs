/*
 * Rotates about z at 50 degrees per second while moving y up and down at 2 units per second,
 * reversing at 30 and at 28.62185.
 */
using UnityEngine;

public class arrowScript1 : MonoBehaviour {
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
		if(transform.position.y >= 30)
		{
			up = false;	
		}
		else if(transform.position.y <=28.62185)
		{
			up = true;
		}
		transform.position = new Vector3(transform.position.x,y,transform.position.z);
	}
}
