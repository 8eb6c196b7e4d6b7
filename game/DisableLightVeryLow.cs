/*
 * Each frame, turns this light on only while PauseScript.qualityLevel is at least 1; values below
 * 1 switch it off.
 */
using UnityEngine;

public class DisableLightVeryLow : MonoBehaviour
{
	private void Start()
	{
		this.mylight = base.GetComponent<Light>();
	}

	private void Update()
	{
		if (PauseScript.qualityLevel < 1)
		{
			this.mylight.enabled = false;
		}
		else
		{
			this.mylight.enabled = true;
		}
	}

	private Light mylight;
}
