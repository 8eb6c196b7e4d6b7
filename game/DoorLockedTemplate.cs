/*
 * Keeps a door shut until the KeyPickup flag matching keyID is set, then lets a centre-screen
 * click unlock it and afterwards toggle it open and shut. Update first polls the static key flags
 * into havekey, then handles the click in one of three states: locked without the key shows a
 * timed message, locked with the key unlocks and retags, and unlocked toggles the animation, the
 * nav obstacle on objref and LanterenLight.activeDoor. Start must run first to cache the child
 * BoxCollider, the parent's DoorAnimControl and the obstacle that Update relies on.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Key-locked door. Same as DoorLockedRust but has no acid key (21) and no unlock message.
/// </summary>
public class DoorLockedTemplate : MonoBehaviour
{
	private void Start()
	{
		// The first BoxCollider found on this object or its children becomes the click target, and
		// the raycast below compares against it by reference.
		this.collision = base.GetComponentInChildren<BoxCollider>();
		this.animcontrol = base.transform.parent.GetComponent<DoorAnimControl>();
		// objref must carry the NavMeshObstacle, which is switched off when the door opens and on
		// again when it closes.
		this.doorblock = this.objref.GetComponent<NavMeshObstacle>();
		this.showText = false;
		this.doorlocked = true;
		this.havekey = false;
	}

	private void Update()
	{
		// Polled every frame. keyID must be between 1 and 20, otherwise havekey never becomes true
		// and the door stays locked.
		if (KeyPickup.sleepkey && this.keyID == 1)
		{
			this.havekey = true;
		}
		if (KeyPickup.storagekey && this.keyID == 2)
		{
			this.havekey = true;
		}
		if (KeyPickup.librarykey && this.keyID == 3)
		{
			this.havekey = true;
		}
		if (KeyPickup.hbarkey && this.keyID == 4)
		{
			this.havekey = true;
		}
		if (KeyPickup.recordskey && this.keyID == 5)
		{
			this.havekey = true;
		}
		if (KeyPickup.cctvkey && this.keyID == 6)
		{
			this.havekey = true;
		}
		if (KeyPickup.wardrobekey && this.keyID == 7)
		{
			this.havekey = true;
		}
		if (KeyPickup.wardrobekey2 && this.keyID == 8)
		{
			this.havekey = true;
		}
		if (KeyPickup.officekey && this.keyID == 9)
		{
			this.havekey = true;
		}
		if (KeyPickup.bathroomkey && this.keyID == 10)
		{
			this.havekey = true;
		}
		if (KeyPickup.chemadoor && this.keyID == 11)
		{
			this.havekey = true;
		}
		if (KeyPickup.chemawardrobe && this.keyID == 12)
		{
			this.havekey = true;
		}
		if (KeyPickup.crowbarkey && this.keyID == 13)
		{
			this.havekey = true;
		}
		if (KeyPickup.chembwardrobe && this.keyID == 14)
		{
			this.havekey = true;
		}
		if (KeyPickup.chemcwardrobe && this.keyID == 15)
		{
			this.havekey = true;
		}
		if (KeyPickup.meatkey && this.keyID == 16)
		{
			this.havekey = true;
		}
		if (KeyPickup.machineroomkey && this.keyID == 17)
		{
			this.havekey = true;
		}
		if (KeyPickup.sewercrowbar && this.keyID == 18)
		{
			this.havekey = true;
		}
		if (KeyPickup.sewercabinet && this.keyID == 19)
		{
			this.havekey = true;
		}
		if (KeyPickup.switch3key && this.keyID == 20)
		{
			this.havekey = true;
		}
		// The ray goes through the screen centre and reaches 4 units, and only a hit on this
		// door's own collider counts.
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit, 4f) && raycastHit.collider == this.collision)
			{
				// Unlocking only clears doorlocked and does not open the door, so the player needs
				// a second click to open it.
				if (!this.doorlocked)
				{
					if (!this.dooropen)
					{
						LanterenLight.activeDoor = null;
						this.doorblock.enabled = false;
						this.dooropen = true;
						this.animcontrol.OpenDoor();
					}
					else
					{
						LanterenLight.activeDoor = base.gameObject;
						this.doorblock.enabled = true;
						this.dooropen = false;
						this.animcontrol.CloseDoor();
					}
				}
				else if (this.havekey)
				{
					// IDs 3 and 5 also call SofiyaLibrary, so sofiyaai must be assigned for those
					// doors.
					if (this.keyID != 3 && this.keyID != 5)
					{
						this.doorlocked = false;
						base.audio.PlayOneShot(this.unlocksound, 1f);
						base.gameObject.tag = "Door";
						this.child.gameObject.tag = "Door";
					}
					else
					{
						this.doorlocked = false;
						base.audio.PlayOneShot(this.unlocksound, 1f);
						base.gameObject.tag = "Door";
						this.child.gameObject.tag = "Door";
						this.sofiyaai.SofiyaLibrary();
					}
				}
				else
				{
					// Plays the AudioSource's assigned clip. Each click restarts it and starts
					// another DelayText, so the earliest of several timers hides the text.
					base.audio.Play();
					this.showText = true;
					base.StartCoroutine("DelayText");
				}
			}
		}
	}

	private void OnGUI()
	{
		if (this.showText)
		{
			// The label sits half its 200-pixel width left of the screen centre and 30 pixels
			// below it.
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 30, 200f, 20f), "Door Locked", this.pickText);
		}
	}

	private IEnumerator DelayText()
	{
		// The locked message shows for 2 s.
		yield return new WaitForSeconds(2f);
		this.showText = false;
		yield break;
	}

	private bool dooropen;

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

	private bool havekey;

	public SofiyaAI sofiyaai;
}
