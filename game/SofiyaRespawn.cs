/*
 * Calls sofiyaai.SofiyaLibrary() and logs a message whenever a collider enters this trigger while
 * played is false.
 */
using UnityEngine;

public class SofiyaRespawn : MonoBehaviour {
	
	private bool played;
	public SofiyaAI sofiyaai;
	
	// Use this for initialization
	void Start () {
		played = false;
	}
	
	void OnTriggerEnter ()
	{
		if (!played)
		{
			sofiyaai.SofiyaLibrary();
			Debug.Log("move sofiya");
		}
	}
}
