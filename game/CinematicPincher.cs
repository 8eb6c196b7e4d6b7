using UnityEngine;

public class CinematicPincher : MonoBehaviour {
	
	public GameObject mymesh;
	
	// Use this for initialization
	void Start () {
		// Hidden until power comes on, and removed entirely once power fails.
		mymesh.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (PowerSwitch.poweron)
		{
			mymesh.renderer.enabled = true;
		}
		
		if (LabDoorOpen.powerfail)
		{
			Destroy(gameObject);
		}
		
	}

}
