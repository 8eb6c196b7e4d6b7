/*
 * Controls when the pincher object is active. It appears 3 s after the first key card unless the
 * forced spawn already ran, and taking that card also stops a pending forced spawn. RespawnPincher
 * hides it for 17 s, then reactivates it at a fixed local position and sets the static respawn
 * flag.
 */
using UnityEngine;
using System.Collections;

public class PincherSpawn : MonoBehaviour {
	
	bool initialspawn;
	public GameObject pincherobj;
	public static bool respawn;
	public static bool pincheractive;
	bool runonce;
	bool forcespawn;

	// Use this for initialization
	void Start () {
		initialspawn=false;
		// The pincher starts hidden, and the statics are reset because they persist across scene
		// loads.
		pincherobj.SetActive(false);
		respawn=false;
		pincheractive=false;
		runonce=false;
		forcespawn=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (KeyCardController.keycards>0 && !initialspawn && !forcespawn){
			initialspawn=true;
			StartCoroutine("InitialSpawn");
			StopCoroutine("ForceSpawn");
		}
		
		// A power failure before the first card starts a 120 second timer to spawn the pincher anyway.
		if (LabDoorOpen.powerfail && !runonce && !initialspawn){
			StartCoroutine("ForceSpawn");
			runonce=true;
		}
	}
	
	public void RespawnPincher (){
	StartCoroutine("Respawn");
	}
	
	IEnumerator Respawn(){
		pincheractive=false;
		pincherobj.SetActive(false);
		yield return new WaitForSeconds(17);
		pincherobj.transform.localPosition=new Vector3 (211.3f,42,-307);
		pincheractive=true;
		pincherobj.SetActive(true);
		
		respawn=true;
		
	}
	
	IEnumerator InitialSpawn(){
		yield return new WaitForSeconds(3);
		pincherobj.SetActive(true);
		pincheractive=true;
	}
	
	IEnumerator ForceSpawn(){
		yield return new WaitForSeconds(120);
		pincherobj.SetActive(true);
		pincheractive=true;
		forcespawn=true;
	}
}
