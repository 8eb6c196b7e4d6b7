using UnityEngine;

/// <summary>
/// Escape pauses and resumes the game; also publishes the quality level for the Disable scripts.
/// </summary>
public class PauseScript : MonoBehaviour {

	public static bool paused;
	public static int qualityLevel;

	void Update () {
		qualityLevel = QualitySettings.GetQualityLevel();
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			paused = !paused;
			// Time stops while paused; Update still runs, so Escape can resume.
			if (paused)
			{
				Time.timeScale = 0;
			}
			else
			{
				Time.timeScale = 1;
			}
		}
	}
}
