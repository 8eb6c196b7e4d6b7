/*
 * Each frame, picks a music track number from 1 to 4 based on PincherScript and SofiyaAI state,
 * and stores it in a static that the music fader scripts read.
 */
using UnityEngine;

public class AmbientMusic3B : MonoBehaviour

{
	public static int currentmusic3b = 1;

	
	// Use this for initialization
	void Start ()
	
	{

		currentmusic3b = 1;
		// Resets the shared pincher state, so the scene begins on track 1.
		PincherScript.state = "roaming";
		PincherScript.pincherdistance = 1000;


		
	}
	
	// Update is called once per frame
	void Update ()
	
	{

		if (PincherScript.pincherdistance > 80 && SofiyaAI.state != "angry") {

			currentmusic3b = 1;

		}

		if (PincherScript.state == "roaming" && PincherScript.pincherdistance < 70 && PincherScript.timeLost > 15 && SofiyaAI.state != "angry") {
			currentmusic3b = 2;
		}

		if (PincherScript.state == "hunting" && PincherScript.timeLost > 4 && SofiyaAI.state != "angry") {
			currentmusic3b = 3;
		}

		// Later checks overwrite earlier ones, so direct chasing always wins; if nothing matches,
		// such as roaming at distance 75, the previous track stays.
		if (PincherScript.state == "direct chasing") {
			currentmusic3b = 4;
		}

		
	}
}
