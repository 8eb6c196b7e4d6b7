using UnityEngine;

/// <summary>
/// Roam layer: changes 0.01 per frame, so the rate depends on frame rate; at 60 fps reaching 0.6
/// takes about 1 second.
/// </summary>
public class RoamMusicControl : MonoBehaviour 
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
		music.volume = musicvolume;
		if (AmbientMusic.currentmusic == 2)
		{
			if (musicvolume < 0.6f)
			{
				musicvolume += 0.01f;
			}
			
		}
		else
		{
			if (musicvolume > 0.0f)
			{
				musicvolume -= 0.01f;
			}
		}
		
	}
}
