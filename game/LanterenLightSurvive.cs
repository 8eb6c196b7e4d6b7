/*
 * A reduced flashlight with its own static state, separate from LanterenLight's. It only handles
 * the right-click on/off toggle with a 0.25 s debounce. It has no drain, flicker, item use or HUD,
 * so the battery stays at 100 unless other code changes it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class LanterenLightSurvive : MonoBehaviour {

	public static float battery = 100;
	
	private float flickerSpeedMin = 0.005f;
	private float flickerSpeedMax = 0.07f;
	
	private float flickerSpeed;
	
	private float flickerRepeat;
	
	private float flickerChance;
	
	private float adjustedChance;

	/// <summary>
	/// NightLightSurvive reads this flag to decide whether to fade in.
	/// </summary>
	public static bool flashlightOn = true;
	
	private int flickering = 0;
	
	private int refilledLight;
	
	public static int batteries;
	
	public static int medicine;
	
	public AudioClip OnSound;
	public AudioClip OffSound;
	public AudioClip DieSound;
	
	public AudioClip batteryUse;
	public AudioClip healthUse;
	
	public Texture batteryTex;
	public Texture pillsTex;
	
	public GUIStyle hudStyle;
	
	public static float lightdistance;
	
	public static GameObject activeDoor;
	
	GameObject currentDoor;
	
	bool stopDoor = false;
	
	public AudioClip flickersound;
	int currentLevel;
	bool lightswitchenable = true;
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Toggling needs more than 1 battery, no pause and the 0.25 s debounce. There is no
		// flicker check here.
		if (Input.GetMouseButtonDown(1) && battery >1 && !PauseScript.paused && lightswitchenable)
		{
			lightswitchenable = false;
			StartCoroutine("EnableLight");
			if (flashlightOn == false)
			{
			flashlightOn = true;
			light.enabled = true;
			audio.PlayOneShot(OnSound, 1f);
			}
			else
			{
			flashlightOn = false;
			light.enabled = false;
			audio.PlayOneShot(OffSound, 1f);
			}
		}
	}
	
	IEnumerator EnableLight()
	{
		yield return new WaitForSeconds(0.25f);
		lightswitchenable = true;
	}
}
