using UnityEngine;

/// <summary>
/// The current objective, set by the notes.
/// </summary>
public class ObjectiveScript : MonoBehaviour {

	public static int objective;
}
