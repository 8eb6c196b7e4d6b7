/*
 * Plays one of four door-hit clips at random gaps of 0.4 to 1.5 s, restarting itself after each
 * hit, and stops for good once the pincher spawn flag is seen set.
 */
using UnityEngine;
using System.Collections;

public class DoorHitSounds : MonoBehaviour {
	
	int nextsound;
	public AudioClip hit1;
	public AudioClip hit2;
	public AudioClip hit3;
	public AudioClip hit4;
	float randTime;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("HitSounds");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator HitSounds(){
		randTime=Random.Range(0.4f,1.5f);
		yield return new WaitForSeconds(randTime);
		if (!PincherSpawnZone.spawnpincher){
			
		// Integer Random.Range excludes its upper bound, so this picks 1 to 4, one value per clip.
		nextsound=Random.Range(1,5);
		if (nextsound==1){
			audio.PlayOneShot(hit1);
		}
		else if (nextsound==2){audio.PlayOneShot(hit2);}
		else if (nextsound==3){audio.PlayOneShot(hit3);}
		else if (nextsound==4){audio.PlayOneShot(hit4);}
		
		StartCoroutine("HitSounds");
	}
	}
}
