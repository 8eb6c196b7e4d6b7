/*
 * Turns the power on once when the player clicks or presses E on the switch's child collider
 * within 4 units. This sets the static poweron flag that the door, light, screen and camera
 * scripts read.
 */
using UnityEngine;

public class PowerSwitch : MonoBehaviour {
	
	BoxCollider collision;
	public GameObject switchobj;
	public static bool poweron=false;



	// Use this for initialization
	void Start () {
		poweron=false;
		collision = GetComponentInChildren<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) || Input.GetKeyDown("e"))
		{
		Ray ray1= Camera.main.ScreenPointToRay(new Vector3(Screen.width*0.5f,Screen.height*0.5f,0));
		RaycastHit hit1;
		if ( Physics.Raycast (ray1, out hit1, 4)){
			if (hit1.collider==collision && !poweron){
			animation.Play();
			audio.Play();
			poweron=true;
			switchobj.tag="NullTag";
			}
		}
		}
	}
}
