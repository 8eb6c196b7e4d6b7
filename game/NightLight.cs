/*
 * Fades this light in by 0.01 per frame while LanterenLight.flashlightOn is false and drops it to
 * 0 once the flashlight turns on.
 */
using UnityEngine;

public class NightLight : MonoBehaviour {
	
	 private float lightIntensity;

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The value applied here is last frame's, so changes show one frame later.
		light.intensity = lightIntensity;
		
		if (LanterenLight.flashlightOn)
		{
			if (lightIntensity > 0)
			{
			lightIntensity = 0;
			}
		}
		else if (lightIntensity < 1)
		{
			lightIntensity += 0.01f;	
		}
	}
}
