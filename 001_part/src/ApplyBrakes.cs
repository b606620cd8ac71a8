using UnityEngine;

public class ApplyBrakes : MonoBehaviour {

	public WheelCollider wheelBL, wheelBR;
	public float timer = 0.0f;
	public bool boolCheck = false;

	public GameObject cam1;
	public GameObject cam2;

	// Use this for initialization
	void Start () {
		cam2.SetActive (false);
		InvokeRepeating ("ReleaseBrakes", 0.5f, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Entering a "boxcollider2" zone swaps to cam2 and locks Z movement until ReleaseBrakes
	/// restores both.
	/// </summary>
	void OnTriggerEnter (Collider other){
		if (other.gameObject.tag == "boxcollider2") {
			boolCheck = true;
			cam1.SetActive (false);
			cam2.SetActive (true);
			rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
		}
	}

	/// <summary>
	/// Runs every 0.5 s from Start, but changes nothing until a trigger sets boolCheck. A release
	/// clears boolCheck and timer, so the next trigger holds the car as long again.
	/// </summary>
	void ReleaseBrakes(){
		if (boolCheck == true) {
			timer += Time.deltaTime;
			Debug.Log (timer);
			if (timer > 0.2f) {
				cam1.SetActive (true);
				cam2.SetActive (false);
				rigidbody.constraints = RigidbodyConstraints.None;
				boolCheck = false;
				timer = 0.0f;
			}
		}
	}
}
