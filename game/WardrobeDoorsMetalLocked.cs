/*
 * Fills a lockable wardrobe with random props when it starts, then handles the player's attempts
 * to open it. Start rolls a one-in-eight chance of a Batteries or Medicine pickup. It also fills
 * three rows, at heights 2.15, 4.05 and 0.15, with one to three clutter props each, all parented
 * to the wardrobe. Update turns the KeyPickup flag that matches keyID into havekey. On a click or
 * E press aimed at the wardrobe's first two box colliders, it reports the wardrobe locked, unlocks
 * it, or toggles its open and close animations. OnGUI and DelayText show the Locked label for two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Xsl;


public class WardrobeDoorsMetalLocked : MonoBehaviour
{
	/// <summary>
	/// Becomes true once the KeyPickup flag matching keyID is seen set. Nothing here resets it to
	/// false, so the key stays valid for this wardrobe.
	/// </summary>
	private bool havekey;
	
	private bool showText;

	/// <summary>
	/// Set true in Start and cleared by the unlocking click. While it is true, a click never opens
	/// the doors.
	/// </summary>
	private bool doorslocked;
	
	/// <summary>
	/// Left at its default of false, so the first click after unlocking plays WardrobeOpen. Each
	/// later click flips it and plays the other animation.
	/// </summary>
	private bool doorsopen;
	
	/// <summary>
	/// Holds this object's own BoxCollider and those of its children. Update reads only the first
	/// two entries, so the hierarchy needs at least two.
	/// </summary>
	private BoxCollider[] collision;
	
	public AudioClip opendoors;
	
	public AudioClip closedoors;
	
	private int clutternum;
	
	private GameObject item;
	
	private GameObject usefulitem;
	
	private GameObject usefulitem2;
	
	private GameObject usefulitem3;
	
	private int itemtype;
	
	/// <summary>
	/// Rolled from 1 to 8; only the value 7 spawns a pickup.
	/// </summary>
	private int itemchance;
	
	/// <summary>
	/// Scratch value reused for every random sideways offset in Start. Each placement draws a fresh
	/// value just before using it.
	/// </summary>
	private float jitter;
	
	/// <summary>
	/// Rolled from 1 to 5 and mapped, in order, to the prefabs scienceclutter/1, 2, 4, 5 and 6, so
	/// scienceclutter/3 is never loaded.
	/// </summary>
	private int cluttertype;
	
	/// <summary>
	/// Rolled again for each of the three rows. A value of 1 places one prop with wide jitter, 2
	/// adds a second prop beside it, and 3 adds two more props in the far-left and right lanes.
	/// </summary>
	private int clutteramount;
	
	/// <summary>
	/// stuff to stuff3 hold the row at height 2.15, stuff4 to stuff6 the row at 4.05, and stuff7 to
	/// stuff9 the row at 0.15. The second slot of each row is filled by whichever of the two-prop
	/// or three-prop branches runs.
	/// </summary>
	private GameObject stuff;
	
	private GameObject stuff2;
	
	private GameObject stuff3;
	
	private GameObject stuff4;
	
	private GameObject stuff5;
	
	private GameObject stuff6;
	
	private GameObject stuff7;
	
	private GameObject stuff8;
	
	private GameObject stuff9;
	
	/// <summary>
	/// A value of 1 puts the second piece of a two-prop row on the left, and 2 puts it on the
	/// right.
	/// </summary>
	private int clutterside;
	
	public GUIStyle pickText;
	
	public AudioClip lockedsnd;
	
	public AudioClip unlocksnd;
	
	/// <summary>
	/// child and child2 are retagged Door together with this object when the wardrobe is unlocked.
	/// </summary>
	public GameObject child;
	
	public GameObject child2;
	
	/// <summary>
	/// Selects which KeyPickup flag unlocks this wardrobe, from 1 to 21 as listed in Update. Any
	/// other value leaves the wardrobe locked for good.
	/// </summary>
	public int keyID;

	private void Start()
	{
		showText = false;
		doorslocked = true;
		// Gathered once here; Update compares raycast hits against these references.
		collision = GetComponentsInChildren<BoxCollider>();
		// Integer Random.Range excludes its upper bound. So itemchance is 1 to 8, giving the
		// pickup a one-in-eight chance; itemtype is 1 or 2, an even split; and clutteramount is 1
		// to 3.
		itemchance = UnityEngine.Random.Range(1, 9);
		itemtype = UnityEngine.Random.Range(1, 3);
		clutteramount = UnityEngine.Random.Range(1, 4);
		if (itemchance == 7)
		{
			if (itemtype == 1)
			{
				// Spawned at the wardrobe's own position and rotation. The Translate calls that
				// follow work in the object's local axes by default, so every offset runs along
				// the wardrobe's axes.
				usefulitem = (UnityEngine.Object.Instantiate(Resources.Load("Batteries"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				usefulitem = (UnityEngine.Object.Instantiate(Resources.Load("Medicine"), transform.position, transform.rotation) as GameObject);
			}
			// Parenting makes the pickup move with the wardrobe and be destroyed along with it.
			usefulitem.transform.parent = transform;
			// The pickup sits 0.85 back and 2.15 up, on the same row as the first clutter but 0.4
			// less far back than those props at 1.25.
			usefulitem.transform.Translate(Vector3.back * 0.85f);
			usefulitem.transform.Translate(Vector3.up * 2.15f);
			// Float Range includes both ends, and a negative jitter moves the pickup right.
			// Example: a jitter of -0.3 puts it 0.3 to the right of the wardrobe's origin.
			jitter = UnityEngine.Random.Range(-0.7f, 0.7f);
			usefulitem.transform.Translate(Vector3.left * jitter);
		}
		// First row, 2.15 up. Its first prop is always created, whatever clutteramount is.
		cluttertype = UnityEngine.Random.Range(1, 6);
		if (cluttertype == 1)
		{
			stuff = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 2)
		{
			stuff = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 3)
		{
			stuff = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 4)
		{
			stuff = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
		}
		else
		{
			stuff = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
		}
		// Parented before translating, like the pickup, so the props stay with the wardrobe.
		stuff.transform.parent = transform;
		stuff.transform.Translate(Vector3.back * 1.25f);
		stuff.transform.Translate(Vector3.up * 2.15f);
		// A lone prop gets a wide jitter of ±0.75, so it lands anywhere from 0 to 1.5 left of the
		// origin. When other props share the row, the range narrows to 0.5 to 1.0 left so that
		// neighbours stay apart.
		if (clutteramount == 1)
		{
			jitter = UnityEngine.Random.Range(-0.75f, 0.75f);
		}
		else
		{
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
		}
		stuff.transform.Translate(Vector3.left * (0.75f + jitter));
		// With two props, the second sits 1.0 back instead of 1.25, on a random side. On the left
		// it shares the first prop's lane but is 0.25 less far back.
		if (clutteramount == 2)
		{
			// Range(1, 3) yields 1 or 2, so each side comes up half the time.
			clutterside = UnityEngine.Random.Range(1, 3);
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff2.transform.parent = transform;
			stuff2.transform.Translate(Vector3.back * 1f);
			stuff2.transform.Translate(Vector3.up * 2.15f);
			// Example: with clutterside 2 and a jitter of -0.1, stuff2 lands 0.65 to the right.
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			if (clutterside == 1)
			{
				stuff2.transform.Translate(Vector3.left * (0.75f + jitter));
			}
			else
			{
				stuff2.transform.Translate(Vector3.right * (0.75f + jitter));
			}
		}
		// Three props use three lanes, all 1.25 back: the first about 0.75 left, stuff2 about 2.25
		// left, and stuff3 about 0.75 right, each with ±0.25 jitter. The first prop has already
		// taken the narrow jitter because clutteramount is not 1.
		if (clutteramount == 3)
		{
			// Each extra prop rolls its own type, so a row can repeat the same prefab.
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff2 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff2.transform.parent = transform;
			stuff2.transform.Translate(Vector3.back * 1.25f);
			stuff2.transform.Translate(Vector3.up * 2.15f);
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			// Example: with jitter at 0.1 this piece ends 2.35 left of the wardrobe origin, while
			// the first piece is about 0.85 left.
			stuff2.transform.Translate(Vector3.left * (2.25f + jitter));
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff3 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff3 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff3 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff3 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff3 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff3.transform.parent = transform;
			stuff3.transform.Translate(Vector3.back * 1.25f);
			stuff3.transform.Translate(Vector3.up * 2.15f);
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			// Example: a jitter of 0.2 puts stuff3 0.95 to the right, against roughly 0.5 to 1.0
			// left for the first prop.
			stuff3.transform.Translate(Vector3.right * (0.75f + jitter));
		}
		// Second row: the same layout as the first, rolled afresh, but 4.05 up and stored in
		// stuff4 to stuff6.
		clutteramount = UnityEngine.Random.Range(1, 4);
		cluttertype = UnityEngine.Random.Range(1, 6);
		if (cluttertype == 1)
		{
			stuff4 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 2)
		{
			stuff4 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 3)
		{
			stuff4 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 4)
		{
			stuff4 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
		}
		else
		{
			stuff4 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
		}
		stuff4.transform.parent = transform;
		stuff4.transform.Translate(Vector3.back * 1.25f);
		stuff4.transform.Translate(Vector3.up * 4.05f);
		// Same rule as the first row: a lone prop spreads over 0 to 1.5 left, a shared row over
		// 0.5 to 1.0 left.
		if (clutteramount == 1)
		{
			jitter = UnityEngine.Random.Range(-0.75f, 0.75f);
		}
		else
		{
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
		}
		stuff4.transform.Translate(Vector3.left * (0.75f + jitter));
		// Same two-prop placement as the first row: 1.0 back, on the side chosen by a fresh
		// clutterside roll.
		if (clutteramount == 2)
		{
			clutterside = UnityEngine.Random.Range(1, 3);
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff5.transform.parent = transform;
			stuff5.transform.Translate(Vector3.back * 1f);
			stuff5.transform.Translate(Vector3.up * 4.05f);
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			if (clutterside == 1)
			{
				stuff5.transform.Translate(Vector3.left * (0.75f + jitter));
			}
			else
			{
				stuff5.transform.Translate(Vector3.right * (0.75f + jitter));
			}
		}
		// Three props on this row take the same three lanes as on the first row, at 4.05 up.
		if (clutteramount == 3)
		{
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff5 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff5.transform.parent = transform;
			stuff5.transform.Translate(Vector3.back * 1.25f);
			stuff5.transform.Translate(Vector3.up * 4.05f);
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			stuff5.transform.Translate(Vector3.left * (2.25f + jitter));
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff6 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff6 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff6 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff6 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff6 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff6.transform.parent = transform;
			stuff6.transform.Translate(Vector3.back * 1.25f);
			stuff6.transform.Translate(Vector3.up * 4.05f);
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			stuff6.transform.Translate(Vector3.right * (0.75f + jitter));
		}
		// Third row, 0.15 up, stored in stuff7 to stuff9 with the same layout rules.
		clutteramount = UnityEngine.Random.Range(1, 4);
		cluttertype = UnityEngine.Random.Range(1, 6);
		if (cluttertype == 1)
		{
			stuff7 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 2)
		{
			stuff7 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 3)
		{
			stuff7 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
		}
		else if (cluttertype == 4)
		{
			stuff7 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
		}
		else
		{
			stuff7 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
		}
		stuff7.transform.parent = transform;
		stuff7.transform.Translate(Vector3.back * 1.25f);
		stuff7.transform.Translate(Vector3.up * 0.15f);
		// Same jitter rule again, drawn from this row's own clutteramount roll.
		if (clutteramount == 1)
		{
			jitter = UnityEngine.Random.Range(-0.75f, 0.75f);
		}
		else
		{
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
		}
		stuff7.transform.Translate(Vector3.left * (0.75f + jitter));
		// Second prop of a two-prop bottom row, 1.0 back on a random side.
		if (clutteramount == 2)
		{
			clutterside = UnityEngine.Random.Range(1, 3);
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff8.transform.parent = transform;
			stuff8.transform.Translate(Vector3.back * 1f);
			stuff8.transform.Translate(Vector3.up * 0.15f);
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			if (clutterside == 1)
			{
				stuff8.transform.Translate(Vector3.left * (0.75f + jitter));
			}
			else
			{
				stuff8.transform.Translate(Vector3.right * (0.75f + jitter));
			}
		}
		// Three-prop bottom row: stuff8 goes about 2.25 left and stuff9 about 0.75 right.
		if (clutteramount == 3)
		{
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff8 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff8.transform.parent = transform;
			stuff8.transform.Translate(Vector3.back * 1.25f);
			stuff8.transform.Translate(Vector3.up * 0.15f);
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			stuff8.transform.Translate(Vector3.left * (2.25f + jitter));
			cluttertype = UnityEngine.Random.Range(1, 6);
			if (cluttertype == 1)
			{
				stuff9 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 2)
			{
				stuff9 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 3)
			{
				stuff9 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation) as GameObject);
			}
			else if (cluttertype == 4)
			{
				stuff9 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation) as GameObject);
			}
			else
			{
				stuff9 = (UnityEngine.Object.Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation) as GameObject);
			}
			stuff9.transform.parent = transform;
			stuff9.transform.Translate(Vector3.back * 1.25f);
			stuff9.transform.Translate(Vector3.up * 0.15f);
			jitter = UnityEngine.Random.Range(-0.25f, 0.25f);
			stuff9.transform.Translate(Vector3.right * (0.75f + jitter));
		}
	}

	/// <summary>
	/// Runs every frame. It first refreshes havekey from the static KeyPickup flags, then handles
	/// at most one interaction per press.
	/// </summary>
	private void Update()
	{
		// Each check can only set havekey to true, so once the matching flag has been seen, the
		// key is kept even if that flag is later cleared. Example: keyID 7 is unlocked by
		// KeyPickup.wardrobekey, and keyID 8 by wardrobekey2.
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
		if (KeyPickup.bathroomkey && keyID == 10)
		{
			havekey = true;
		}
		if (KeyPickup.chemadoor && keyID == 11)
		{
			havekey = true;
		}
		if (KeyPickup.chemawardrobe && keyID == 12)
		{
			havekey = true;
		}
		if (KeyPickup.crowbarkey && keyID == 13)
		{
			havekey = true;
		}
		if (KeyPickup.chembwardrobe && keyID == 14)
		{
			havekey = true;
		}
		if (KeyPickup.chemcwardrobe && keyID == 15)
		{
			havekey = true;
		}
		if (KeyPickup.meatkey && keyID == 16)
		{
			havekey = true;
		}
		if (KeyPickup.machineroomkey && keyID == 17)
		{
			havekey = true;
		}
		if (KeyPickup.sewercrowbar && keyID == 18)
		{
			havekey = true;
		}
		if (KeyPickup.sewercabinet && keyID == 19)
		{
			havekey = true;
		}
		if (KeyPickup.switch3key && keyID == 20)
		{
			havekey = true;
		}
		if (KeyPickup.acidkey && keyID == 21)
		{
			havekey = true;
		}
		// GetMouseButtonDown and GetKeyDown are true only in the frame of the press, so holding
		// the button or key does not repeat the action.
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
		{
			// The ray goes from Camera.main through the centre of the screen, so the player
			// interacts with whatever sits at screen centre, not with the mouse position.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
			RaycastHit raycastHit;
			// Only hits within 4.25 units count, and Raycast reports only the nearest collider, so
			// another object in front of the wardrobe blocks the click.
			if (Physics.Raycast(ray, out raycastHit, 4.25f))
			{
				// Compares against the first two colliders found in Start; a hit on any further
				// BoxCollider in the hierarchy is ignored.
				if (raycastHit.collider == collision[0] || raycastHit.collider == collision[1])
				{
					// The locked state is checked first, so the unlocking click only unlocks, and
					// the doors open on the next click.
					if (!doorslocked)
					{
						if (!doorsopen)
						{
							// The flag flips before the animation plays, so a click during the
							// opening animation starts WardrobeClose at once.
							doorsopen = true;
							audio.PlayOneShot(opendoors);
							animation.Play("WardrobeOpen");
						}
						else
						{
							doorsopen = false;
							audio.PlayOneShot(closedoors);
							animation.Play("WardrobeClose");
						}
					}
					else if (!havekey)
					{
						// Each locked click plays the sound again and starts another DelayText.
						// With rapid clicks, the first timer can hide the label less than two
						// seconds after the latest click.
						audio.PlayOneShot(lockedsnd, 1f);
						showText = true;

						StartCoroutine("DelayText");
					}
					else
					{
						// Unlocking is one-way: nothing here sets doorslocked back to true.
						doorslocked = false;
						audio.PlayOneShot(unlocksnd, 1f);
						// From here on, this object and both children carry the Door tag.
						gameObject.tag = "Door";
						child.gameObject.tag = "Door";
						child2.gameObject.tag = "Door";
					}
				}
			}
		}
	}

	/// <summary>
	/// The label is drawn in every GUI pass while showText is true, 30 pixels below screen centre.
	/// That is 20 pixels below the label PageController draws, so the two labels sit one above the
	/// other.
	/// </summary>
	private void OnGUI()
	{
		if (showText)
		{
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 30, 200f, 20f), "Locked", pickText);
		}
	}

	/// <summary>
	/// Started by each locked click. It waits two seconds of scaled game time, then hides the
	/// Locked label.
	/// </summary>
	private IEnumerator DelayText()
	{
		yield return new WaitForSeconds(2f);
		showText = false;
	}
}
