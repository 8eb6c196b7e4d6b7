/*
 * Fades its AudioSource up toward 0.4 while AmbientMusicLowLabs selects track 1, and down toward
 * zero otherwise, at 0.25 per second.
 */
using UnityEngine;

public class ambientmusiclow : MonoBehaviour

{
	float musicvolume;
	
	AudioSource music;
	
	// Use this for initialization
	void Start () 
	
	{
		
		music = GetComponent<AudioSource>();
		
		
	}
	
	// Update is called once per frame
	void Update () 
	
	{
		
		// Applies last frame's value before stepping it.
		music.volume = musicvolume;
		
		if (AmbientMusicLowLabs.currentmusiclow == 1) {
			
			if (musicvolume < 0.4f) {
				
				musicvolume += 0.25f * Time.deltaTime;
				
			}
			
		} else {
			
			if (musicvolume > 0) {
				
				musicvolume -= 0.25f * Time.deltaTime;
				
			}
			
		}
		
	}
}
