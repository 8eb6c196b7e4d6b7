/*
 * Fades its AudioSource in toward 0.4 while AmbientMusic.currentmusic is 1, and fades it out
 * otherwise.
 */
using UnityEngine;

public class AmbientMusicControl : MonoBehaviour 
{
	private float musicvolume;
	private AudioSource music;
	// Use this for initialization
	void Start () 
	{
		music = GetComponent<AudioSource>();
		music.volume = 0;
		musicvolume = 0;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The volume is applied before it is updated, so it lags one frame. At 0.25 per second,
		// going from 0 to 0.4 takes 1.6 seconds.
		music.volume = musicvolume;
		if (AmbientMusic.currentmusic == 1)
		{
			if (musicvolume < 0.4f)
			{
				musicvolume += 0.25f * Time.deltaTime;
			}
			
		}
		else
		{
			if (musicvolume > 0.0f)
			{
				musicvolume -= 0.25f * Time.deltaTime;
			}
		}
		
	}
}
