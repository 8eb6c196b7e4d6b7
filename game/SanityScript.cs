/*
 * Tracks a sanity value starting at 100 that drains while the player is looked at or dead, raising
 * grain noise and a sound's volume as it falls.
 */
using UnityEngine;

public class SanityScript : MonoBehaviour {

private float sanity;
public AudioSource sanitysound;

private NoiseAndGrain noise;

	// Use this for initialization
	void Start () {
		sanity = 100;
		noise = GetComponent<NoiseAndGrain> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(KillPlayer.playerdead==true && sanity>0){
			sanity-=25*Time.deltaTime;
		}
		
		// At sanity 40 both intensities are 3, and at 0 they reach 5.
		noise.blackIntensity = (100-sanity)/20;
		noise.whiteIntensity = (100-sanity)/20;
		
		sanitysound.volume=1-sanity/100;
		
		if(sanity<0){
			KillPlayer.playerdead=true;
		}
		
		if(FOVCheck.fullvision==true && sanity>0){
			sanity-=14*Time.deltaTime;
		}
		else if(sanity<100 && KillPlayer.playerdead==false){
			sanity+=12*Time.deltaTime;
		}
	}
}
