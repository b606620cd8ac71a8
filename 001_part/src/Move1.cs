/*
 * Once Ontrigger.Gateopen_bool_o is set, slides this object toward target at speed units per
 * second and raises static done_2 five seconds later.
 */
using UnityEngine;

public class Move1 : MonoBehaviour {

	public Transform target;
	public float speed;
	public static bool done_2;

	void Start () {
		done_2 = false;
	}
	
	void Update () {
		if(Ontrigger.Gateopen_bool_o ==true){
			float step = speed * Time.deltaTime;
			this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, target.position, step);
			Invoke("delay",5);
		}
	}

	public void delay(){
		done_2 = true;
	}
}
