/*
 * Lets the player collect batteries. On a left click or E, a ray is cast from the screen centre up
 * to 4 units. If it hits an object named "Batteries", the static LanterenLight.batteries count
 * goes up by one, the pickup clip plays, the object is destroyed and ShowText makes OnGUI show a
 * label for three seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class BatteryPickup : MonoBehaviour {
	public AudioClip batteryPickup;
	
	bool showBatteryText;
	
	public GUIStyle pickText;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			PickBatteries();
	}
	
	void PickBatteries()
	{
		if (Input.GetMouseButtonDown(0)|| Input.GetKeyDown(KeyCode.E))
		{
			Ray pickupRay = Camera.main.ScreenPointToRay(new Vector3(Screen.width*.5f , Screen.height*.5f,0));
			
			RaycastHit hit;
			
			if(Physics.Raycast(pickupRay , out hit , 4))
			{
				 if(hit.collider.gameObject.name == "Batteries")
				{
					LanterenLight.batteries++;
					audio.PlayOneShot(batteryPickup, 1f);
					Destroy(hit.collider.gameObject);	
					// Each pickup starts another ShowText. If a second battery is taken within
					// three seconds, the first coroutine still clears the flag on schedule, so the
					// label can vanish early.
					StartCoroutine("ShowText");
				}		
			}
		}
	}
	IEnumerator ShowText()
	{
		showBatteryText = true;
		yield return new WaitForSeconds(3);
		showBatteryText = false;
	}
	
	void OnGUI ()
	{
		if (showBatteryText == true)
		{
			GUI.Label(new Rect(Screen.width/2-100 , Screen.height/2-10, 200, 20),"Picked up Battery", pickText);
		}
	}
}
