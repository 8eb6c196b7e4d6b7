using UnityEngine;

/// <summary>
/// Hunt layer: moves 0.01 per frame towards 0.85 while currentmusic is 3; at 60 fps that is about
/// 1.4 seconds.
/// </summary>
public class huntMusicControl : MonoBehaviour 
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
		if (AmbientMusic.currentmusic == 3)
		{
			if (musicvolume < 0.85f)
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
