/*
 * Fades its AudioSource in toward 0.85 while AmbientMusic3B selects track 4, and out otherwise.
 */
using UnityEngine;

public class chasemusic3b : MonoBehaviour

{
	float musicvolume;
	
	AudioSource music;
	
	// Use this for initialization
	void Start () 
	
	{
		
		music = GetComponent<AudioSource>();
		music.volume = 0f;
		musicvolume = 0f;

		
	}
	
	// Update is called once per frame
	void Update () 
	
	{

		music.volume = musicvolume;
		
		if (AmbientMusic3B.currentmusic3b == 4) {
			
			if (musicvolume < 0.85f) {
				
				// Steps are per frame and not scaled by time: at 60 fps, fading in takes about 0.7
				// seconds and fading out about 1.4 seconds.
				musicvolume += 0.02f;
				
			}
			
		} else {
			
			if (musicvolume > 0) {
				
				musicvolume -= 0.01f;
				
			}
			
		}
		
	}
}
