using UnityEngine;

public class gameOver : MonoBehaviour {
	bool UnityAd;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision col)
	{
		// Only an object named exactly "engel" restarts the scene.
		if(col.gameObject.name=="engel"){
			UnityAd =true;
			Application.LoadLevel (Application.loadedLevel);		
		}
	}
}
