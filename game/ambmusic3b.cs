using UnityEngine;

public class ambmusic3b : MonoBehaviour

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

		music.volume = musicvolume;

		if (AmbientMusic3B.currentmusic3b == 1) {

			if (musicvolume < 0.4f) {

			 // Fades 0.25 per second, so silence to the 0.4 cap takes about 1.6 seconds.
			 musicvolume += 0.25f * Time.deltaTime;

			}

		} else {

			if (musicvolume > 0) {

				musicvolume -= 0.25f * Time.deltaTime;

			}

		}
		
	}
}
