/*
 * Runs a lockable door that responds only while power is off or has failed. Each frame it sets
 * havekey from the KeyPickup flag that matches keyID. A click or E press aimed at the door's
 * collider within 4 units does one of three things: it unlocks the door if the key is held,
 * toggles the door open or closed once unlocked, or plays a sound and shows "Door Locked" for 2
 * seconds. When power is on and has not failed, the door closes once.
 */
using UnityEngine;
using System.Collections;

public class CCTVDoor : MonoBehaviour {
	
	private bool	dooropen;
	private BoxCollider collision;
	private DoorAnimControl animcontrol;
	private NavMeshObstacle doorblock;
	public GameObject objref;
	private bool showText;
	public GUIStyle pickText;
	private bool doorlocked;
	public AudioClip unlocksound;
	public GameObject child;
	public int keyID;
	bool havekey;
	public SofiyaAI sofiyaai;
	bool runonce;
	
	// Use this for initialization
	void Start () {
		collision = GetComponentInChildren<BoxCollider>();
		animcontrol = transform.parent.GetComponent<DoorAnimControl>();
		doorblock = objref.GetComponent<NavMeshObstacle>();
		showText = false;
		doorlocked = true;
		havekey = false;
		runonce = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// havekey is only ever set to true here; keyIDs 1 to 9 each map to one KeyPickup flag, and
		// any other ID never finds a key.
		if (KeyPickup.sleepkey && keyID == 1)
		{
			havekey = true;
		}
		
		if (KeyPickup.storagekey && keyID == 2)
		{
			havekey = true;
		}
		
		if (KeyPickup.librarykey && keyID == 3)
		{
			havekey = true;
		}
		
		if (KeyPickup.hbarkey && keyID == 4)
		{
			havekey = true;
		}
		
		if (KeyPickup.recordskey && keyID == 5)
		{
			havekey = true;
		}
		
		if (KeyPickup.cctvkey && keyID == 6)
		{
			havekey = true;
		}
		
		if (KeyPickup.wardrobekey && keyID == 7)
		{
			havekey = true;
		}
		
		if (KeyPickup.wardrobekey2 && keyID == 8)
		{
			havekey = true;
		}
		
		if (KeyPickup.officekey && keyID == 9)
		{
			havekey = true;
		}
		
		
		
		if (!PowerSwitch.poweron || LabDoorOpen.powerfail)
		{
			if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
			{
				// The ray starts at the screen centre, so the player must be looking at the door.
				Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
				RaycastHit hit;

				if (Physics.Raycast(ray, out hit, 4.0f)) 
				{
					if (hit.collider == collision)
					{
						if(!doorlocked)
						{
						
							if (!dooropen)
							{
								
								LanterenLight.activeDoor = null;
								// Disabling the NavMeshObstacle while the door is open lets
								// navigating agents pass; closing the door re-enables it.
								doorblock.enabled = false;
								dooropen = true;
								animcontrol.OpenDoor();
							}
							
							else
							{
								LanterenLight.activeDoor = gameObject;
								doorblock.enabled = true;
								dooropen = false;
								animcontrol.CloseDoor();
							}
						}
						
						else
						{
							if (havekey)
							{
								// Keys 3 and 5 unlock the same way but also call
								// sofiyaai.SofiyaLibrary(), so sofiyaai must be assigned on those
								// doors.
								if (keyID != 3 && keyID != 5)
								{
									doorlocked = false;
									audio.PlayOneShot(unlocksound, 1.0f);
									tag = "Door";
									child.tag = "Door";
								}
								
								else
								{
									doorlocked = false;
									audio.PlayOneShot(unlocksound, 1.0f);
									tag = "Door";
									child.tag = "Door";
									
									sofiyaai.SofiyaLibrary();
								}
							}
							
							else
							{
								audio.Play();
								showText = true;
								StartCoroutine("DelayText");
							}
							
						}
						
					}
				}
				
			}
		}
		
		else
		{
			// runonce limits this to the first powered frame; it is never reset, so a later return
			// of power does not close the door again.
			if (runonce == false)
			{
				runonce = true;
				animcontrol.CloseDoor();
				dooropen = false;
				doorblock.enabled = true;
			}
		}
		
	}
	
	void OnGUI ()
    {
        if (showText)
        {
            GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 30, 200, 20), "Door Locked", pickText);
        }
    }
	
	IEnumerator DelayText () {
 
        yield return new WaitForSeconds (2);
		showText = false;
    }
}
