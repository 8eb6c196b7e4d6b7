using UnityEngine;
using System.Collections;

public class UnlockDoor : MonoBehaviour {
	
	private bool played;
	
	// Use this for initialization
	void Start () {
		played = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (MusicBox.destroydoor && !played)
		{
			audio.Play();
			// Set before starting the coroutine, so the sound and move happen only once.
			played = true;
			StartCoroutine("DestroyMe");
		}
	}
	
	IEnumerator DestroyMe () {
 
        yield return new WaitForSeconds (1.5f);
		// Moves the door far out of the level after the sound has started.
		transform.position = new Vector3(10000,-10000,10000);
    }
}
