using UnityEngine;

/// <summary>
/// The patient that the level-end scripts hold in PatientScriptobject; they call none of its members.
/// </summary>
public class PatientScript : MonoBehaviour {
}
