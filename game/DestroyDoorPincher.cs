/*
 * Only the first trigger contact with an object tagged Pincher plays this object's sound and
 * destroys the assigned door; the used flag ignores later contacts.
 */
using System;
using UnityEngine;

public class DestroyDoorPincher : MonoBehaviour
{
	private void Start()
	{
		this.used = false;
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Pincher" && !this.used)
		{
			this.used = true;
			base.audio.Play();
			UnityEngine.Object.Destroy(this.door.gameObject);
		}
	}

	public GameObject door;

	private bool used;
}
