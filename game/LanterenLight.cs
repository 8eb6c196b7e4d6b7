/*
 * Runs the player's flashlight and item inventory. Battery drains on a timer while the light is
 * on, and it sets the light's intensity and range. Below 60 it randomly triggers flicker bursts
 * that toggle the light and flashlightOn. Update also handles right-click toggling, G to use a
 * battery and H to take medicine by difficulty. Static fields share the battery, counts, light
 * range and a latched active door with other scripts.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class LanterenLight : MonoBehaviour {

	public static float battery = 100;
	
	private float flickerSpeedMin = 0.005f;
	private float flickerSpeedMax = 0.07f;
	
	private float flickerSpeed;
	
	private float flickerRepeat;
	
	private float flickerChance;
	
	private float adjustedChance;

	public static bool flashlightOn = true;
	
	private int flickering = 0;
	
	/// <summary>
	/// Set to 2 once the die sound has played, and reset to 0 when a battery is used, so the sound
	/// plays once per empty battery.
	/// </summary>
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
	
	/// <summary>
	/// Written by other scripts. ActiveDoorCheck latches it and DoorTimer clears it after 9 seconds
	/// if it has not changed.
	/// </summary>
	public static GameObject activeDoor;
	
	GameObject currentDoor;
	
	bool stopDoor = false;
	
	public AudioClip flickersound;
	int currentLevel;
	bool lightswitchenable = true;
	Light mylight;
	
	void Start () 
	{
		StartCoroutine("DecayBattery");
		currentLevel = Application.loadedLevel;
		mylight = GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		ActiveDoorCheck();
		if (currentLevel == 5)
		{
			// Level 5 uses a brighter scale, where battery 100 gives intensity 2.5 and range 330.
			// Other levels give 0.5 and 205, falling to 0.1 and 30 when empty.
			light.intensity = (25 + battery)/50;
			light.range = battery*3 +30;
	    }
		else
		{
			light.intensity = (25 + battery)/250;
			light.range = battery*1.75f +30;
		}
		lightdistance = light.range;
		// A toggle needs more than 1 battery, no pause, the 0.25 s debounce from EnableLight and
		// no running flicker.
		if (Input.GetMouseButtonDown(1) && battery >1 && !PauseScript.paused && lightswitchenable && flickering == 0)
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
		
		// Below 1, the battery snaps to 0 and the light is forced off every frame until a battery
		// is used.
		if (battery < 1)
		{
			battery = 0;
			if (refilledLight < 2)
			{
			LightDieSound();
			}
			flashlightOn = false;
			light.enabled = false;
			
		}
		
		if (battery > 100)
		{
			battery = 100;
		}
		
		// The roll uses the integer Random.Range, whose maximum is exclusive. Battery 30 gives
		// 0..1499, and Flicker acts only on a 1, so lower charge flickers more often. A roll
		// happens every frame in which no flicker is running.
		if (battery < 60 && battery >0 && flashlightOn == true)
		{
			adjustedChance = battery *50;
			flickerChance = Random.Range(0,Mathf.RoundToInt(adjustedChance));
			if (flickering == 0)
			{
				StartCoroutine("Flicker");
			}
		}
		
		// A battery refills to full and rearms the die sound.
		if (Input.GetKeyDown(KeyCode.G) && batteries > 0 && !PauseScript.paused)
		{
			battery = 100;
			batteries -=1;
			audio.PlayOneShot(batteryUse, 1f);
			refilledLight = 0;
		}
		// Normal heals 50 below 100 health and survivor heals 25 below 40. HealthSystem's clamp
		// trims any excess, and no medicine is used at full health.
		if (Input.GetKeyDown(KeyCode.H) && medicine > 0 && !PauseScript.paused)
		{
		if (MenuScript.difficulty == "normal" && HealthSystem.playerHealth < 100)
		{
			HealthSystem.playerHealth += 50;
			StartCoroutine("HideBlood");
			medicine -= 1;
			audio.PlayOneShot(healthUse, 1f);
		}
		else if (MenuScript.difficulty == "survivor" && HealthSystem.playerHealth < 40)
		{
			HealthSystem.playerHealth += 25;
			StartCoroutine("HideBlood");
			medicine -= 1;
			audio.PlayOneShot(healthUse, 1f);
		}
		}
	}
	
	/// <summary>
	/// Reschedules itself forever. The drain of 0.1 every 0.35 s (0.15 outside normal) empties a
	/// full battery in about 350 s (about 233 s).
	/// </summary>
	IEnumerator DecayBattery()
	{
		yield return new WaitForSeconds(0.35f);
		if (flashlightOn && battery > 0)
		{
			if (MenuScript.difficulty == "normal")
			battery -= 0.1f;
			else
			battery -= 0.15f;
		}
		StartCoroutine("DecayBattery");
	}
	
	/// <summary>
	/// Setting the chance to 1 makes the next Flicker run a full burst regardless of charge.
	/// </summary>
	public void ForceFlicker()
	{
		if (flashlightOn == true)
		{
		flickerChance = 1;
		StartCoroutine("Flicker");
		}
	}
	
	/// <summary>
	/// When the chance is 1 and the light is on, it blinks the light off and on 1 to 4 times, each
	/// phase lasting 0.005 to 0.07 s. While paused, it does nothing and leaves flickering
	/// unchanged.
	/// </summary>
	IEnumerator Flicker()
	{ 
		if (PauseScript.paused == false)
		{
		flickering = 1;
		if (flickerChance == 1)
		{
		flickering = 1;
		// The integer overload returns 1 to 4, which the flickerRepeat checks below count against.
		flickerRepeat = Random.Range(1,5);
		if (flashlightOn == true)
		{
		light.enabled = false;
		// flashlightOn is also cleared in each off phase, so NightLight brightens and DecayBattery
		// stops draining during the blink.
		flashlightOn = false;
		audio.PlayOneShot(flickersound, .1f);
		flickerSpeed = Random.Range(flickerSpeedMin,flickerSpeedMax);

		yield return new WaitForSeconds(flickerSpeed);
		
		light.enabled = true;
		flashlightOn = true;
		
		
		if (flickerRepeat > 1)
		{
		flickerSpeed = Random.Range(flickerSpeedMin,flickerSpeedMax);
		yield return new WaitForSeconds(flickerSpeed);
		audio.PlayOneShot(flickersound, .1f);
		light.enabled = false;
		flashlightOn = false;
		
		flickerSpeed = Random.Range(flickerSpeedMin,flickerSpeedMax);
		yield return new WaitForSeconds(flickerSpeed);
		
		light.enabled = true;
		flashlightOn = true;
		}
		
		if (flickerRepeat > 2)
		{
		flickerSpeed = Random.Range(flickerSpeedMin,flickerSpeedMax);
		yield return new WaitForSeconds(flickerSpeed);
		audio.PlayOneShot(flickersound, .1f);
		light.enabled = false;
		flashlightOn = false;
		
		flickerSpeed = Random.Range(flickerSpeedMin,flickerSpeedMax);
		yield return new WaitForSeconds(flickerSpeed);
		
		light.enabled = true;
		flashlightOn = true;
		}
		
		if (flickerRepeat > 3)
		{
		flickerSpeed = Random.Range(flickerSpeedMin,flickerSpeedMax);
		yield return new WaitForSeconds(flickerSpeed);
		audio.PlayOneShot(flickersound, .1f);
		light.enabled = false;
		flashlightOn = false;
		
		flickerSpeed = Random.Range(flickerSpeedMin,flickerSpeedMax);
		yield return new WaitForSeconds(flickerSpeed);
		
		light.enabled = true;
		flashlightOn = true;
		}
		flickering = 0;	
		}
		else
		{
		// When the chance is 1 but the light is already off, the light is just switched back on.
		light.enabled = true;
		flickering = 0;
		flashlightOn = true;
		}
		}
		
		else
		{
		// Any other roll ends at once, so Update can start a new roll next frame.
		flickering = 0;
		}
		}
		
	}
	
	void LightDieSound()
		{
			if(refilledLight != 2)
			{
			refilledLight = 2;
			audio.PlayOneShot(DieSound, 1f);
			}
			
		}
		
	/// <summary>
	/// Draws the battery and pill icons with their counts in the top-left corner.
	/// </summary>
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, 105,105), batteryTex, ScaleMode.ScaleToFit, true, 0f);
		GUI.DrawTexture(new Rect(0, 70, 105,105), pillsTex, ScaleMode.ScaleToFit, true, 0f);
		GUI.Label(new Rect(90 , 40, 200, 20),"x "+ batteries, hudStyle);
		GUI.Label(new Rect(90 , 110, 200, 20), "x "+ medicine, hudStyle);
	}
	
	void ActiveDoorCheck()
	{
		if (!stopDoor && activeDoor != null)
		{
			stopDoor = true;
			currentDoor = activeDoor;
			StartCoroutine("DoorTimer");
		}
	}
	
	/// <summary>
	/// After 9 s it releases the latch. The door is cleared only if it is still the one latched,
	/// otherwise the new door is latched on the next frame.
	/// </summary>
	IEnumerator DoorTimer()
	{
		yield return new WaitForSeconds(9);
		if (activeDoor == currentDoor)
		{
			activeDoor = null;
			stopDoor = false;
		}
		else
		{
			stopDoor = false;
		}
	}
	
	IEnumerator EnableLight()
	{
		yield return new WaitForSeconds(0.25f);
		lightswitchenable = true;
	}
	
	/// <summary>
	/// Lowers the blood amount by 0.1 * deltaTime about every 0.01 s until it reaches 0.
	/// HealthSystem sets it back to 0.5 while health stays low.
	/// </summary>
	IEnumerator HideBlood()
	{
		yield return new WaitForSeconds(0.01f);
		if (BleedBehavior.minBloodAmount >0)
		{
			BleedBehavior.minBloodAmount -= 0.1f * Time.deltaTime;
			StartCoroutine("HideBlood");
		}
	}
}
