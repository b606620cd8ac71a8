/*
 * A tagged trigger hit freezes this body and hides the camera and UI to show foji; timed calls
 * then swap foji for sniper and finally destroy this object and show both soldiers.
 */
using UnityEngine;

public class HitCar : MonoBehaviour {

	public GameObject cam;
	public GameObject UI;
	public GameObject sniper;
	public GameObject soldier1;
	public GameObject soldier2;
	public GameObject foji;

	// Use this for initialization
	void Start () {
		cam.SetActive (true);
		UI.SetActive (true);
		sniper.SetActive (false);
		soldier1.SetActive (false);
		soldier2.SetActive (false);
		foji.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider box){
		if (box.gameObject.tag == "change") {
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			cam.SetActive (false);
			foji.SetActive (true);
			UI.SetActive (false);
			// Both delays count from the trigger, so sniper appears 3.7 s before the soldiers.
			Invoke ("abc", 4.8f);
			Invoke ("asd", 8.5f);
		}
	}

	void abc () {
		foji.SetActive (false);
		sniper.SetActive (true);
	}

	void asd () {
		Destroy (this.gameObject);
		soldier1.SetActive (true);
		soldier2.SetActive (true);
	}
}
