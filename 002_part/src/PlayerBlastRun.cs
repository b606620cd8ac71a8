/*
 * Moves the object in two legs, first to target1 and then to target2, at speed units per second,
 * turning only about the vertical axis to face its current target. Movecounter holds the leg: 1
 * and 2 move, 3 stops.
 */
using UnityEngine;

public class PlayerBlastRun : MonoBehaviour {

	public Transform target1;
	public Transform target2;
	private Transform _me;
	int counter=0;
	public float speed;
	int Movecounter = 1;

	public GameObject Flame;
	public Transform FlamePos1;
	public Transform FlamePos2;
	public Transform FlamePos3;
	public Transform FlamePos4;

	public GameObject BlastFlame1,BlastFlame2,BlastFlame3,BlastFlame4;
	bool inTrigger = false;
	Transform object1 ;
	// Use this for initialization
	void Start () {
		Movecounter = 1;
		if(!_me) _me = transform;
	}
	// Update is called once per frame
	void Update () 
	{

		if(Movecounter == 1)
		{
		// A factor of deltaTime×9 closes about 15% of the remaining turn per frame at 60 fps;
		// zeroing x and z keeps it upright.
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target1.position - _me.position), Time.deltaTime *  9);
		_me.eulerAngles =new Vector3(0,_me.eulerAngles.y,0);
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target1.position, step);
		}
		// This check runs before the leg-2 block, so the second leg starts in the same frame
		// target1 is reached.
		if(transform.position == target1.position)
		{
			Movecounter = 2;

		}
		if(Movecounter == 2)
		{
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target2.position - _me.position), Time.deltaTime *  9);
		_me.eulerAngles =new Vector3(0,_me.eulerAngles.y,0);
		float step1 = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target2.position, step1);
		}
		if(transform.position == target2.position)
		{
			Movecounter = 3;

		}




	}

}
