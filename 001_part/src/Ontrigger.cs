/*
 * Each frame turns the collider last entered into static flags: tag "boxcollider1" sets
 * collision_bool, "boxcollider2" sets collision_bool_1, and once both are true Gateopen_bool
 * latches on for Move.
 */
using UnityEngine;

public class Ontrigger : MonoBehaviour {

	public static bool collision_bool;
	public static bool collision_bool_1;
	public static bool collision_bool_2;
	public static bool collision_bool_3;

	public static bool Gateopen_bool;
	public static bool Gateopen_bool_o;
	private bool inTrigger = false;
	public Collider object_pick;


	void Start () {
		Gateopen_bool = false;
		Gateopen_bool_o = false;
	}
	
	void Update () {
		TriggerTag ();
		if(collision_bool == true && collision_bool_1 == true)
		    Gateopen_bool = true;

		if(collision_bool_2 == true &&collision_bool_3 == true)
			Gateopen_bool_o = true;

	}

	void OnTriggerEnter(Collider other)
	{
		this.inTrigger = true;
		// Keeps only the latest entrant, so its tag alone decides which flag is set.
		this.object_pick = other.collider;
	}

	void OnTriggerExit(Collider other)
	{
		this.inTrigger = false;
	}

	public void TriggerTag () {
		if (this.inTrigger == true) {
			if(object_pick != null) {
				if(object_pick.tag =="boxcollider1")
					collision_bool = true;
				if(object_pick.tag =="boxcollider2")
					collision_bool_1 = true;
			}
		} else {
			// Exit clears collision_bool but leaves collision_bool_1, so one later boxcollider1
			// entry satisfies the gate test again.
			collision_bool = false; 
			collision_bool_2 = false; 
		}

	}
}
