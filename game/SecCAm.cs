using UnityEngine;

public class SecCAm : MonoBehaviour {

	Camera cam;

	// Use this for initialization
	void Start () {
		cam=GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
		// Destroy takes effect at the end of the frame, so the rest of this Update still runs.
		if (LabDoorOpen.powerfail){
		Destroy(gameObject);
		}
		if (!PowerSwitch.poweron){
			// With power off, the camera is moved away along x and disabled.
			transform.position=new Vector3(1000,57.74619f,-282.5f);
			cam.enabled=false;
		}
		else {
			cam.enabled=true;
			transform.position=new Vector3(214.124f,57.74619f,-282.5f);
		}
	}
}
