/*
 * Once Ontrigger.Gateopen_bool is set, slides this object toward target at speed units per second
 * and raises static done_1 five seconds later.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	public Transform target;
	public float speed;
	public static bool done_1;


	void Start () {
		done_1 = false;
	}
	
	void Update () {
		if(Ontrigger.Gateopen_bool == true){
			float step = speed * Time.deltaTime;
			this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, target.position, step);
			Invoke("delay",5);
		}
	}

	public void delay(){
		done_1 = true;
	}
}
