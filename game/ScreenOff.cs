using UnityEngine;

public class ScreenOff : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Screens show only between power on and the power failure.
		if (PowerSwitch.poweron && !LabDoorOpen.powerfail){
		renderer.enabled=true;
		}
		else {
			renderer.enabled=false;
		}
	}
}
