/*
 * Keeps the attached light lit only while PowerSwitch.poweron is set, and turns it off for good
 * about 11 seconds after power first comes on, through a one-shot coroutine that sets forceoff.
 */
using UnityEngine;
using System.Collections;

public class BigLightsOn : MonoBehaviour {
	
	
	Light biglight;
	private bool forceoff;
	private bool runonce;
	
	// Use this for initialization
	void Start () {
		biglight = GetComponent<Light>();
		forceoff = false;
		runonce = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!PowerSwitch.poweron)
		{
			biglight.enabled = false;
		}
		
		else if (PowerSwitch.poweron && !forceoff)
		{
			biglight.enabled = true;
		}
		
		else
		{
			biglight.enabled = false;
		}
		
		// runonce keeps the timer from restarting every frame.
		if (PowerSwitch.poweron && !runonce)
		{
			runonce = true;
			StartCoroutine("TurnOff");
		}
	}
	
	IEnumerator TurnOff()
	{
		yield return new WaitForSeconds(11.0f);
		forceoff = true;
	}
}
