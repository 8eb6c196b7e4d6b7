using UnityEngine;

/// <summary>
/// Chase layer: rises 0.02 per frame up to 0.85 and falls 0.01, so it comes in twice as fast as it
/// fades out.
/// </summary>
public class chaseMusicControl : MonoBehaviour 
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
		if (AmbientMusic.currentmusic == 4)
		{
			if (musicvolume < 0.85f)
			{
				musicvolume += 0.02f;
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
