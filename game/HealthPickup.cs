/*
 * Lets the player collect medicine the same way batteries are collected. It casts a 4-unit ray
 * from the screen centre on left click or E and counts a hit on an object named "Medicine" into
 * LanterenLight.medicine. It then plays a clip, destroys the object and shows a label for three
 * seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class HealthPickup : MonoBehaviour {
	public AudioClip healthPickup;
	
		bool showHealthText;
		
	public GUIStyle pickText;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			PickHealth();
	}
	
	void PickHealth()
	{
		if (Input.GetMouseButtonDown(0)|| Input.GetKeyDown(KeyCode.E))
		{
			Ray pickupRay = Camera.main.ScreenPointToRay(new Vector3(Screen.width*.5f , Screen.height*.5f,0));
			
			RaycastHit hit;
			
			if(Physics.Raycast(pickupRay , out hit , 4))
			{
				 if(hit.collider.gameObject.name == "Medicine")
				{
					LanterenLight.medicine++;
					audio.PlayOneShot(healthPickup, 1f);
					Destroy(hit.collider.gameObject);
					StartCoroutine("ShowText");
				}
			}
		}
	}
	IEnumerator ShowText()
	{
		showHealthText = true;
		yield return new WaitForSeconds(3);
		showHealthText = false;
	}
		
		void OnGUI ()
	{
		if (showHealthText == true)
		{
			// This label sits 20 pixels below the battery label, so both can show at once without
			// overlapping.
			GUI.Label(new Rect(Screen.width/2-100 , Screen.height/2+10, 200, 20),"Picked up Medicine", pickText);
		}
	}
}
