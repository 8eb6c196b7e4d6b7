/*
 * Picks music numbers the same way as AmbientMusic, but stores them in its own static
 * currentmusiclow, and the roaming track also needs PincherScript.timeLost above 15.
 */
using UnityEngine;

public class AmbientMusicLowLabs : MonoBehaviour 
{

	public static int currentmusiclow = 1;
	// Use this for initialization
	void Start ()
	{
		currentmusiclow = 1;
		PincherScript.state = "roaming";
		PincherScript.pincherdistance = 1000;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (PincherScript.pincherdistance > 80 && SofiyaAI.state != "angry")
		{
			currentmusiclow = 1;
		}

		// Example: roaming at distance 50 with timeLost 10 fails this test and the first one, so
		// the previous value is kept unless a later test matches.
		if (PincherScript.state == "roaming" && PincherScript.pincherdistance < 70 && PincherScript.timeLost > 15 && SofiyaAI.state != "angry")
		{
			currentmusiclow = 2;
		}

		if (PincherScript.state == "hunting" && PincherScript.timeLost > 4 && SofiyaAI.state != "angry")
		{
			currentmusiclow = 3;
		}

		if (PincherScript.state == "direct chasing")
		{
			currentmusiclow = 4;
		}
		
	}
}
