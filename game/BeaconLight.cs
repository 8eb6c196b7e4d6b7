/*
 * Spins the child "reflektor" about its local Y axis at 450 degrees per second and lights the
 * child light while PowerSwitch.poweron is set and LabDoorOpen.powerfail is not. A power failure
 * turns the light off and stops the spin.
 */
using UnityEngine;

public class BeaconLight : MonoBehaviour
{
	GameObject reflektor;
	float angle;
	Light redlight;
	
	void Awake()
	{
		reflektor = transform.Find("reflektor").gameObject;
		angle = 0f;
		redlight = GetComponentInChildren<Light>();
		redlight.enabled = false;

	}
	
	void Update()
	{
		
		if(PowerSwitch.poweron && !LabDoorOpen.powerfail)
		{
			redlight.enabled = true;
			angle += Time.deltaTime * 450;
			reflektor.transform.localEulerAngles = new Vector3(0, angle, 0);
			
		}
		if(LabDoorOpen.powerfail)
		{
			redlight.enabled = false;
		}
	}
}
