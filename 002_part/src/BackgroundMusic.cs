using UnityEngine;

/// <summary>
/// Shows musicOff whenever the stored "Music On" value is not exactly "True", including when the
/// key is missing.
/// </summary>
public class BackgroundMusic : MonoBehaviour {

	public GameObject musicOff;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		string tmpGetMusic = PlayerPrefs.GetString ("Music On");
		
		if (tmpGetMusic == ("True")) {
			musicOff.SetActive(false);
				} else {
			musicOff.SetActive(true);
		}
	}
}
