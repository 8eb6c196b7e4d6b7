using UnityEngine;

/// <summary>
/// Sofiya: her state, read by the music scripts, and her move to the library.
/// </summary>
public class SofiyaAI : MonoBehaviour {

	public static string state;
	public GameObject library;

	void Start () {
		state = "idle";
	}

	public void SofiyaLibrary () {
		transform.position = library.transform.position;
	}
}
