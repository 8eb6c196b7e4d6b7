/*
 * Each frame, turns this light on only while PauseScript.qualityLevel is at least 2, and off below
 * that.
 */
using UnityEngine;

public class DisableLightLow : MonoBehaviour
{
	private void Start()
	{
		this.mylight = base.GetComponent<Light>();
	}

	private void Update()
	{
		if (PauseScript.qualityLevel < 2)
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
