/*
 * Toggles a wardrobe open and closed when the player clicks or presses E while aiming at either of
 * its first two child box colliders within 4.25 units, and plays the matching sound and animation.
 * Each opening activates giblets, which nothing here deactivates, and only the first opening plays
 * the scare sound.
 */
using UnityEngine;

public class WardrobeScare : MonoBehaviour {
	
	
	private bool scareplayed;
	private bool doorsopen;
	
	private BoxCollider[] collision;
	
	public AudioClip opendoors; 
	public AudioClip closedoors; 
	public AudioClip scaresound; 
	public GameObject giblets; 
	
	// Use this for initialization
	void Start () {
		scareplayed = false;
		// The object needs at least two child BoxColliders, because collision[0] and collision[1]
		// are indexed directly.
		collision = GetComponentsInChildren<BoxCollider>();
		giblets.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit, 4.25f)) 
			{
				if (hit.collider == collision[0] || hit.collider == collision[1])
				{
					
					if (!doorsopen)
					{
						giblets.SetActive(true);
						
						doorsopen = true;
						audio.PlayOneShot(opendoors);
						animation.Play("WardrobeOpen");
						
						if (!scareplayed)
						{
							audio.PlayOneShot(scaresound, 1f);
							scareplayed = true;
						}
					}
					
					else
					{
						doorsopen = false;
						audio.PlayOneShot(closedoors);
						animation.Play("WardrobeClose");
					}
				}
				
			}
		}
		
	}
}
