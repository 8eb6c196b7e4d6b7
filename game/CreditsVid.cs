/*
 * Plays the movie texture full screen, with its audio routed through this object's AudioSource,
 * and hides the cursor. It returns to scene 1 after 103 seconds, or sooner while Escape, Space,
 * Return or the left mouse button is held.
 */
using System.Collections;
using UnityEngine;

public class CreditsVid : MonoBehaviour
{
	private void Start()
	{
		Screen.showCursor = false;
		base.audio.clip = this.movie.audioClip;
		base.audio.Play();
		this.movie.Play();
		base.StartCoroutine("TimeDelay");
		// WaitForSeconds is scaled by Time.timeScale, so a scale of 0 would stall TimeDelay;
		// resetting it lets the 103-second timer run.
		Time.timeScale = 1f;
	}

	private void Update()
	{
		Screen.showCursor = false;
		if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Return) || Input.GetMouseButton(0))
		{
			Application.LoadLevel(1);
		}
	}

	private void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.movie);
	}

	private IEnumerator TimeDelay()
	{
		yield return new WaitForSeconds(103f);
		Application.LoadLevel(1);
		yield break;
	}

	public MovieTexture movie;
}
