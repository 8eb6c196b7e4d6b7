/*
 * Plays music that changes as pages are collected. Update mirrors PageController.pages each frame,
 * and the first time the count is above zero it starts PlayMusic, which plays the clip for the
 * current count, waits, and then restarts itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Xsl;


public class MusicController : MonoBehaviour
{
	public AudioClip page1loop;
	public AudioClip page3loop;
	public AudioClip page5loop;
	public AudioClip page7loop;
	private int currentmusic;
	private bool runonce;

	private void Start()
	{
		currentmusic = 1;
		runonce = false;
	}

	private void Update()
	{
		currentmusic = PageController.pages;
		if (currentmusic > 0 && !runonce)
		{
			runonce = true;
			StartCoroutine("PlayMusic");
		}
	}

	private IEnumerator PlayMusic()
	{
		// Example: at 4 pages, page3loop replays every 3 seconds. A count outside 1 to 8 matches
		// no branch, which ends the chain, and runonce keeps Update from starting it again.
		if (currentmusic == 1 || currentmusic == 2)
		{
			audio.PlayOneShot(page1loop);
			yield return new WaitForSeconds(3f);
			StartCoroutine("PlayMusic");
		}
		else if (currentmusic == 3 || currentmusic == 4)
		{
			audio.PlayOneShot(page3loop);
			yield return new WaitForSeconds(3f);
			StartCoroutine("PlayMusic");
		}
		else if (currentmusic == 5 || currentmusic == 6)
		{
			audio.PlayOneShot(page5loop);
			yield return new WaitForSeconds(12f);
			StartCoroutine("PlayMusic");
		}
		else if (currentmusic == 7 || currentmusic == 8)
		{
			audio.PlayOneShot(page7loop);
			yield return new WaitForSeconds(47f);
			StartCoroutine("PlayMusic");
		}
	}
}
