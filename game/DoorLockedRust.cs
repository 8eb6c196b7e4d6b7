/*
 * A door that stays shut until the player holds the pickup flag matching keyID, then opens and
 * closes like an ordinary door. Each frame, Update latches havekey from the KeyPickup static
 * flags. On a click or E press whose center-screen ray hits the door's BoxCollider within 4 units,
 * it toggles the door, unlocks it, or reports it locked. OnGUI shows the unlock and locked
 * messages for 4 seconds, and HideText and DelayText clear them.
 */
using System.Collections;
using UnityEngine;

public class DoorLockedRust : MonoBehaviour
{
	private void Start()
	{
		this.collision = base.GetComponentInChildren<BoxCollider>();
		this.animcontrol = base.transform.parent.GetComponent<DoorAnimControl>();
		this.doorblock = this.objref.GetComponent<NavMeshObstacle>();
		this.showText = false;
		this.doorlocked = true;
		this.havekey = false;
	}

	private void Update()
	{
		// Each keyID from 1 to 21 is paired with one KeyPickup flag; havekey only ever becomes
		// true here, so once the flag is seen the door stays unlockable.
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
		if (KeyPickup.acidkey && this.keyID == 21)
		{
			this.havekey = true;
		}
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit, 4f) && raycastHit.collider == this.collision)
			{
				if (!this.doorlocked)
				{
					if (!this.dooropen)
					{
						// Opening clears LanterenLight.activeDoor and disables the NavMeshObstacle
						// on objref so agents can path through; closing restores both.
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
					// keyIDs 3 and 5 unlock without the rust message and call SofiyaLibrary
					// instead, so those doors need sofiyaai assigned.
					if (this.keyID != 3 && this.keyID != 5)
					{
						this.doorlocked = false;
						base.audio.PlayOneShot(this.unlocksound, 1f);
						// Both this object and the assigned child are retagged Door once unlocked.
						base.gameObject.tag = "Door";
						this.child.gameObject.tag = "Door";
						this.unlocktext = true;
						base.StartCoroutine("HideText");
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
					// Plays the AudioSource's own clip as the locked sound, separate from the
					// unlocksound one-shot.
					base.audio.Play();
					this.showText = true;
					// Each locked click starts another 4-second timer; with clicks at 0 and 3
					// seconds, the first timer still hides the text at 4.
					base.StartCoroutine("DelayText");
				}
			}
		}
	}

	private void OnGUI()
	{
		if (this.showText)
		{
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 30, 200f, 20f), "The door is locked in place with rust. Some acid might be able to dissolve it.", this.pickText);
		}
		if (this.unlocktext)
		{
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 30, 200f, 20f), "The acid dissolves away the rust", this.pickText);
		}
	}

	private IEnumerator DelayText()
	{
		yield return new WaitForSeconds(4f);
		this.showText = false;
		yield break;
	}

	private IEnumerator HideText()
	{
		yield return new WaitForSeconds(4f);
		this.unlocktext = false;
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

	private bool unlocktext;
}
