using UnityEngine;

public class LightsOn : MonoBehaviour {
	
	Light mylight;

	// Use this for initialization
	void Start () {
		mylight=GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, so the light always follows PowerSwitch.poweron.
		if (!PowerSwitch.poweron){
			mylight.enabled=false;
		}
		else {
			mylight.enabled=true;
		}
	}
}
