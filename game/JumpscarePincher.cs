/*
 * Plays a one-shot jumpscare once the static spawn flag is raised, and deletes itself if
 * JumpscarePincher2's flag is raised instead, so only one of the pair fires.
 */
using UnityEngine;
using System.Collections;

public class JumpscarePincher : MonoBehaviour {
	
	public static bool spawn=false;
	bool runonce;
	
	// Use this for initialization
	void Start () {
		// Statics outlive scene loads, so the flag is cleared here.
		spawn=false;
		runonce=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(spawn && !runonce){
			runonce=true;
			StartCoroutine("Spawn");
		}
		if (JumpscarePincher2.spawn2){
			Destroy(gameObject);
		}
	}
	
	IEnumerator Spawn() {
		yield return new WaitForSeconds(0.2f);
		audio.Play ();
		
		yield return new WaitForSeconds(0.4f);
		// Hides the object by moving it far off; deletion follows 5 s later.
		transform.position = new Vector3 (10000,10000,10000);
		
		yield return new WaitForSeconds(5f);
		Destroy(gameObject);
		
	}
}
