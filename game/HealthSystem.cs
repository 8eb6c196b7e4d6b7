/*
 * Keeps the player's health in a static field that other scripts read and change, and sets its
 * start value by difficulty. Health regenerates over time, and level 3 is loaded when health drops
 * below zero. HurtPlayer and SofiyaHurtPlayer subtract damage, restart regeneration and start a
 * fading hurt overlay. Update drives the low-health overlay alpha and
 * BleedBehavior.minBloodAmount, which LanterenLight's medicine use also lowers.
 */
using UnityEngine;
using System.Collections;

public class HealthSystem : MonoBehaviour {
	
	public static float playerHealth = 100;
	
	public static bool playerDead;

	float tempHealth = 100;
	
	public Texture hurtTexture;
	
	public Texture criticalTexture;
	
	float cAlpha;
	
	public float fAlpha = 1f;
		
	bool showHurtPic;

	
	public float lightDistance;

	void Start () 
	{
		StartCoroutine("AutoRegenerate");
		gameObject.layer = 12;
		tempHealth = 100;
		showHurtPic = false;
		fAlpha = 1;
		cAlpha = 0;
		BleedBehavior.minBloodAmount = 0;
		// Any difficulty other than "normal" starts at 40 health.
		if (MenuScript.difficulty == "normal")
		{
		tempHealth = 100;
		playerHealth = 100;
		}
		else
		{
		tempHealth = 40;
		playerHealth = 40;
		}
	}
	
	void Update () 
	{
		if (MenuScript.difficulty == "normal")
		{		
		if (playerHealth < 41)
		{
			// Overlay alpha grows as health falls, for example health 30 gives (10/100)*4 = 0.4
			// and health 15 gives 1.0.
			cAlpha = ((40-playerHealth)/100)*4;
			BleedBehavior.minBloodAmount = 0.5f;
		}
		else 
		{
			cAlpha = 0;
			if (BleedBehavior.minBloodAmount > 0)
			BleedBehavior.minBloodAmount -= 0.02f * Time.deltaTime;
		}
		
		}
		else
		{
		// Survivor shows the overlay only below 11 but uses the same formula, so health 10 gives
		// 1.2.
		if (playerHealth < 11)
		{
			cAlpha = ((40-playerHealth)/100)*4;
			BleedBehavior.minBloodAmount = 0.5f;
		}
		else 
		{
			cAlpha = 0;
			if (BleedBehavior.minBloodAmount > 0)
			BleedBehavior.minBloodAmount -= 0.02f * Time.deltaTime;
		}
		}
		// Exactly 0 health does not count as death, only a negative value does.
		if (playerHealth < 0)
		{
			playerDead = true;
			Application.LoadLevel(3);
		}

	// Caps health at 40 in survivor and at 100 otherwise, which also cancels regeneration and
	// medicine beyond the cap.
	if (MenuScript.difficulty == "survivor")
		{
		if (playerHealth > 39)
		playerHealth = 40;	
		}
		else
		{
		if (playerHealth > 99)
		playerHealth = 100;
		}
	}
	
	/// <summary>
	/// Adds 0.1 every 0.05 s, about 2 health per second, and restarts itself while health is below
	/// 100. In survivor, Update keeps clamping to 40, so the chain never ends.
	/// </summary>
	IEnumerator AutoRegenerate()
	{
		if (playerHealth < 100)
		{
			yield return new WaitForSeconds(0.05f);
			playerHealth += 0.1f;
			StartCoroutine("AutoRegenerate");
		}
	}
	
	/// <summary>
	/// 41 damage per hit means that, without regeneration, normal mode dies on the third hit from
	/// 100 (59, 18, -23), and survivor dies on the first hit from 40.
	/// </summary>
	public void HurtPlayer()
	{
		// Stopping by name before restarting keeps only one regeneration chain alive.
		StopCoroutine("AutoRegenerate");
		playerHealth -= 41;
		BleedBehavior.minBloodAmount = 0.5f;
		StartCoroutine("AutoRegenerate");
		fAlpha = 1;
		tempHealth = playerHealth;
		StartCoroutine("ShowHurt");
		if (playerHealth > 0)
		audio.Play();
	}
	
	public void SofiyaHurtPlayer()
	{
		StopCoroutine("AutoRegenerate");
		playerHealth -= 100;
		StartCoroutine("AutoRegenerate");
		fAlpha = 1;
		tempHealth = playerHealth;
		StartCoroutine("ShowHurt");
		if (playerHealth > 0)
		audio.Play();
	}

	/// <summary>
	/// Lowers fAlpha by 0.05 per step of at least 0.01 s, so the fade takes about 20 steps.
	/// showHurtPic stays set afterwards, and the texture keeps drawing at zero or negative alpha.
	/// </summary>
	IEnumerator ShowHurt()
	{
		showHurtPic = true;

		while (fAlpha > 0)
		{
			fAlpha -= 0.05f;
			yield return new WaitForSeconds(0.01f);
		}
	}

	void OnGUI()
	{

		if (showHurtPic == true)
		{
			Color hurtColor = GUI.color;
			GUI.color = new Color(hurtColor.r,hurtColor.g,hurtColor.b, fAlpha);
			GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height ), hurtTexture, ScaleMode.StretchToFill, true, 10 );
			GUI.color = hurtColor;
		}
		if (playerHealth < 100)
		{
			Color criticalColor = GUI.color;
			GUI.color = new Color(criticalColor.r,criticalColor.g,criticalColor.b, cAlpha);
			GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height ), criticalTexture, ScaleMode.StretchToFill, true, 10 );
			GUI.color = criticalColor;
		}
	}
}
