/*
 * Each frame, turns the static state of PincherScript and SofiyaAI into a music number in
 * currentmusic, which the music controllers read to choose which track fades in.
 */
using UnityEngine;

public class AmbientMusic : MonoBehaviour 
{
	
	public static int currentmusic = 1;
	// Use this for initialization
	void Start () 
	{
		// Static fields keep their values across scene loads, so Start resets the music number and
		// PincherScript's state and distance.
		currentmusic = 1;
		PincherScript.state = "roaming";
		PincherScript.pincherdistance = 1000;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Later tests override earlier ones, so a direct chase always wins. A roaming distance
		// from 70 to 80 matches neither of the first two tests, so the previous value is kept.
		if (PincherScript.pincherdistance > 80 && SofiyaAI.state != "angry")
		{
			currentmusic = 1;
		}
		
		if (PincherScript.state == "roaming" && PincherScript.pincherdistance < 70 && SofiyaAI.state != "angry")
		{
			currentmusic = 2;
		}
		
		if (PincherScript.state == "hunting" && PincherScript.timeLost > 4 && SofiyaAI.state != "angry")
		{
			currentmusic = 3;
		}
		
		if (PincherScript.state == "direct chasing")
		{
			currentmusic = 4;
		}
		
	}
}
