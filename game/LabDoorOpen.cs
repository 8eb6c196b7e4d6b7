/*
 * Opens the lab door once the power switch is on by playing its animation and sound and disabling
 * its child collider, then raises the static powerfail flag 11 s later for other scripts.
 */
using UnityEngine;
using System.Collections;

public class LabDoorOpen : MonoBehaviour {
	
	public static bool powerfail=false;
	public AudioClip powersound;
	bool audioplayed;
	BoxCollider collision;

	// Use this for initialization
	void Start () {
		audioplayed=false;
		collision = GetComponentInChildren<BoxCollider>();
		powerfail=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (PowerSwitch.poweron && !audioplayed){
			animation.Play();
			audio.PlayOneShot(powersound,1);
			audioplayed=true;
			collision.enabled=false;
			StartCoroutine("PowerFail");
		}
	}
	
	IEnumerator PowerFail() {
		yield return new WaitForSeconds(11);
		powerfail=true;
	}
	
}
