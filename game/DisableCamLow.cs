/*
 * Each frame, enables this camera only while PauseScript.qualityLevel is at least 1, so changes
 * apply at once.
 */
using UnityEngine;

public class DisableCamLow : MonoBehaviour
{
	private void Start()
	{
		this.mycam = base.GetComponent<Camera>();
	}

	private void Update()
	{
		if (PauseScript.qualityLevel < 1)
		{
			this.mycam.enabled = false;
		}
		else
		{
			this.mycam.enabled = true;
		}
	}

	private Camera mycam;
}
