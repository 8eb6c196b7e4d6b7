/*
 * Each frame, enables the GroundFog component on this object only while PauseScript.qualityLevel
 * is at least 2.
 */
using UnityEngine;

public class DisableFog : MonoBehaviour
{
	private void Start()
	{
		this.groundfog = base.GetComponent<GroundFog>();
	}

	private void Update()
	{
		if (PauseScript.qualityLevel < 2)
		{
			this.groundfog.enabled = false;
		}
		else
		{
			this.groundfog.enabled = true;
		}
	}

	private GroundFog groundfog;
}
