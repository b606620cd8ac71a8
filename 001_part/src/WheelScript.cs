using UnityEngine;

/// <summary>
/// The wheel script that CarControleScript looks up on the car; it calls none of its members.
/// </summary>
public class WheelScript : MonoBehaviour {
}
