/*
 * Opens by playing clip Anim_1 forward at twice speed and closes by playing it backward at four
 * times speed from its end, each with its own one-shot sound.
 */
using UnityEngine;

public class DoorAnimControl : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OpenDoor()
	{
		base.animation["Anim_1"].speed = 2f;
		base.animation.Play();
		base.audio.PlayOneShot(this.opensound, 1f);
	}

	public void CloseDoor()
	{
		base.animation["Anim_1"].speed = -4f;
		base.animation["Anim_1"].time = base.animation["Anim_1"].length;
		base.animation.Play();
		base.audio.PlayOneShot(this.closesound, 1f);
	}

	private DoorScript doorscript;

	public AudioClip opensound;

	public AudioClip closesound;
}
