// Stand-in for vp_FPSPlayer, the first-person controller (outside script): whether the player walks or runs,
// and the damage it takes.
using UnityEngine;

public class vp_FPSPlayer : MonoBehaviour
{
	/// <summary>W, A, S or D held this frame.</summary>
	public static bool plrwalk;
	/// <summary>Walking with LeftShift held.</summary>
	public static bool plrrun;

	void Update()
	{
		plrwalk = Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D);
		plrrun = plrwalk && Input.GetKey(KeyCode.LeftShift);
	}

	/// <summary>The message SimpleFire sends up: takes the amount off the player's health.</summary>
	public void Damage(float amount)
	{
		HealthSystem.playerHealth -= amount;
	}
}
