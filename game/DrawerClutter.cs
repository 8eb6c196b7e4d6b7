/*
 * Spawns the "clutter1(drawer)" resource at this object's pose, turns it to a random yaw of 0 to
 * 358 degrees and parents it here. clutter is fixed at 1, so this always runs.
 */
using UnityEngine;

public class DrawerClutter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		clutter = 1;
		if(clutter == 1){
			stuff = Instantiate(Resources.Load("clutter1(drawer)"), this.transform.position, this.transform.rotation) as GameObject;
			randomrot = Random.Range(0,359);
			stuff.transform.localEulerAngles = new Vector3(0,randomrot,transform.rotation.z);
			stuff.transform.parent = this.transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private int clutter;
	private GameObject stuff;
	private float randomrot;
}
