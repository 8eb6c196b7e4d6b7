/*
 * Starts a music box when the player clicks or presses E on the object named music_box within 4
 * units. It plays audio and spins mesh01 at 50 degrees per second for 11 s. A second later it sets
 * the static destroydoor flag and calls SpawnSofia.
 */
using UnityEngine;
using System.Collections;

public class MusicBox : MonoBehaviour {

	bool rotate;
	public GameObject mesh01;
	public SofiyaSpawn sofiyaspawn;
	public static bool destroydoor;

	// Use this for initialization
	void Start () {
	rotate=false;
	destroydoor=false;
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetMouseButtonDown(0) || Input.GetKeyDown("e"))
		{
		Ray ray1= Camera.main.ScreenPointToRay(new Vector3(Screen.width*0.5f,Screen.height*0.5f,0));
		RaycastHit hit1;
		if ( Physics.Raycast (ray1, out hit1, 4)){
			if (hit1.collider.gameObject.name=="music_box"){
				if(!rotate){
				this.tag="Untagged";
				audio.Play();
				rotate=true;
				StartCoroutine("MBActive");
				}
				}
				}
		}
		if (rotate){
		mesh01.transform.Rotate(0,50*Time.deltaTime,0);
		}
	}
	
	IEnumerator MBActive() {
		yield return new WaitForSeconds(11);
		rotate=false;
		yield return new WaitForSeconds(1);
		destroydoor=true;
		sofiyaspawn.SpawnSofia();
		}
	}
