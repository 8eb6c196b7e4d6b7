/*
 * Fills a cabinet with five random clutter pieces when it starts, sometimes adds one pickup item,
 * and toggles the cabinet's doors when the player clicks or presses E while aiming at it. Start
 * loads each prefab from Resources by name, creates it at the cabinet's pose, parents it to the
 * cabinet and then shifts it with Translate along its own axes, with two pieces on each side and
 * one near the centre. Update casts a ray from the centre of the screen and compares the hit
 * against the colliders gathered in Start, so Start must have run first.
 */
using System;
using UnityEngine;

/// <summary>
/// Opens and closes the doors of the cabinets and fills them with random clutter
/// </summary>
public class CabinetDoors : MonoBehaviour
{
    /// <summary>
    /// Starts false, so the first hit plays the open clip and animation, and each later hit flips
    /// it back.
    /// </summary>
    private bool doorsopen;
    /// <summary>
    /// Filled once in Start, so colliders added under the cabinet later are never compared in
    /// Update.
    /// </summary>
    private BoxCollider[] collision;

    public AudioClip opendoors;
    public AudioClip closedoors;

    /// <summary>
    /// Reused for all five rolls; only its value at each if chain matters.
    /// </summary>
    private int clutter;
	private GameObject stuff;
	private GameObject stuff2;
	private GameObject stuff3;
	private GameObject stuff4;
	private GameObject stuff5;
    private float randomrot;
    private float randrot;
	private int randomitem;
	private int itemtype;
	private GameObject item;
    /// <summary>
    /// Sideways offset for the pickup item, drawn once in Start even when no item is placed.
    /// </summary>
    private float disp;
	/// <summary>
	/// Reused for every random offset; each value is used by the next Translate before it is drawn
	/// again.
	/// </summary>
	private float jitter;

    private void Start()
    {
        // GetComponentsInChildren also returns BoxColliders on this object itself, not just on its
        // children.
        collision = GetComponentsInChildren<BoxCollider>();
		// randomitem is 1 to 8 and only a value of 3 places an item, so about one cabinet in eight
		// gets one.
		randomitem = UnityEngine.Random.Range(1,9);
		// itemtype is 1 to 3, so batteries (1 or 2) come up twice as often as medicine (3).
		itemtype = UnityEngine.Random.Range(1,4);
        // The float overload of Range includes both ends, so the item sits up to one unit to
        // either side of the centre.
        disp = UnityEngine.Random.Range(-1f, 1f);
        // clutter is 1 to 4 because the upper bound is excluded; 4 falls through to clutter8.
        clutter = UnityEngine.Random.Range(1, 5);
        if (clutter == 1)
        {
            // Each piece is created at the cabinet's position and rotation, so the Translate
            // offsets below are measured from the cabinet's origin.
            stuff = Instantiate(Resources.Load("clutter4(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if(clutter == 2)
        {
            stuff = Instantiate(Resources.Load("clutter5(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if(clutter == 3)
        {
            stuff = Instantiate(Resources.Load("clutter6(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else
        {
            stuff = Instantiate(Resources.Load("clutter8(cab)"), transform.position, transform.rotation) as GameObject;
        }
        randrot = UnityEngine.Random.Range(0, 359);
        // Setting parent keeps the piece's world pose, and from here on it moves with the cabinet.
        stuff.transform.parent = transform;
        // transform.rotation.y and .z are quaternion parts, not angles in degrees, so the
        // clutter's local rotation stays close to zero.
        stuff.transform.localEulerAngles = new Vector3(0, transform.rotation.y, transform.rotation.z);
		// With jitter in -0.2 to 0.2 the piece ends 0.55 to 0.95 units back, for example 0.75 +
		// 0.1 = 0.85.
		jitter = UnityEngine.Random.Range(-0.2f, 0.2f);
        // Translate uses the object's own axes by default, so these offsets are set after
        // parenting and rotating.
        stuff.transform.Translate(Vector3.back * (0.75f+jitter));
        stuff.transform.Translate(Vector3.up * 0.15f);
		jitter = UnityEngine.Random.Range(-0.3f, 0.3f);
        // The first piece goes on the lower shelf with a sideways jitter of up to 0.3; the next
        // two are pushed 0.5 to 1 to the left and right.
        stuff.transform.Translate(Vector3.left * jitter);

        clutter = UnityEngine.Random.Range(1, 5);
        if (clutter == 1)
        {
            stuff2 = Instantiate(Resources.Load("clutter4(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if(clutter == 2)
        {
            stuff2 = Instantiate(Resources.Load("clutter5(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if(clutter == 3)
        {
            stuff2 = Instantiate(Resources.Load("clutter6(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else
        {
            stuff2 = Instantiate(Resources.Load("clutter8(cab)"), transform.position, transform.rotation) as GameObject;
        }
        randrot = UnityEngine.Random.Range(0, 359);
        stuff2.transform.parent = transform;
        stuff2.transform.localEulerAngles = new Vector3(0, transform.rotation.y, transform.rotation.z);
        jitter = UnityEngine.Random.Range(-0.2f, 0.2f);
        stuff2.transform.Translate(Vector3.back * (0.75f+jitter));
        stuff2.transform.Translate(Vector3.up * 0.15f);
        // A draw of 0.8 moves this piece 0.8 units along its own left axis, while the third piece
        // uses the right axis.
        jitter = UnityEngine.Random.Range(0.5f, 1f);
        stuff2.transform.Translate(Vector3.left * jitter);

        clutter = UnityEngine.Random.Range(1, 5);
        if (clutter == 1)
        {
            stuff3 = Instantiate(Resources.Load("clutter4(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if(clutter == 2)
        {
            stuff3 = Instantiate(Resources.Load("clutter5(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if(clutter == 3)
        {
            stuff3 = Instantiate(Resources.Load("clutter6(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else
        {
            stuff3 = Instantiate(Resources.Load("clutter8(cab)"), transform.position, transform.rotation) as GameObject;
        }
        randrot = UnityEngine.Random.Range(0, 359);
        stuff3.transform.parent = transform;
        stuff3.transform.localEulerAngles = new Vector3(0, transform.rotation.y, transform.rotation.z);
        jitter = UnityEngine.Random.Range(-0.2f, 0.2f);
        stuff3.transform.Translate(Vector3.back * (0.75f+jitter));
        stuff3.transform.Translate(Vector3.up * 0.15f);
        jitter = UnityEngine.Random.Range(0.5f, 1f);
        stuff3.transform.Translate(Vector3.right * jitter);

        clutter = UnityEngine.Random.Range(1, 5);
        if (clutter == 1)
        {
            stuff4 = Instantiate(Resources.Load("clutter4(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if (clutter == 2)
        {
            stuff4 = Instantiate(Resources.Load("clutter5(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if (clutter == 3)
        {
            stuff4 = Instantiate(Resources.Load("clutter6(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else
        {
            stuff4 = Instantiate(Resources.Load("clutter8(cab)"), transform.position, transform.rotation) as GameObject;
        }
        randrot = UnityEngine.Random.Range(0, 359);
        stuff4.transform.parent = transform;
        stuff4.transform.localEulerAngles = new Vector3(0, transform.rotation.y, transform.rotation.z);
        // The upper-shelf pieces get a fixed depth of 0.5 with no jitter.
        stuff4.transform.Translate(Vector3.back * 0.5f);
        // The fourth and fifth pieces go 1.6 units up, on the upper shelf, one to each side.
        stuff4.transform.Translate(Vector3.up * 1.6f);
        jitter = UnityEngine.Random.Range(0.5f, 1f);
        stuff4.transform.Translate(Vector3.right * jitter);

        clutter = UnityEngine.Random.Range(1, 5);
        if (clutter == 1)
        {
            stuff5 = Instantiate(Resources.Load("clutter4(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if (clutter == 2)
        {
            stuff5 = Instantiate(Resources.Load("clutter5(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else if (clutter == 3)
        {
            stuff5 = Instantiate(Resources.Load("clutter6(cab)"), transform.position, transform.rotation) as GameObject;
        }
        else
        {
            stuff5 = Instantiate(Resources.Load("clutter8(cab)"), transform.position, transform.rotation) as GameObject;
        }
        randrot = UnityEngine.Random.Range(0, 359);
        stuff5.transform.parent = transform;
        stuff5.transform.localEulerAngles = new Vector3(0, transform.rotation.y, transform.rotation.z);
        stuff5.transform.Translate(Vector3.back * 0.5f);
        stuff5.transform.Translate(Vector3.up * 1.6f);
        jitter = UnityEngine.Random.Range(0.5f, 1f);
        stuff5.transform.Translate(Vector3.left * jitter);

		// The item gets no rotation change after parenting, so it keeps the cabinet's orientation
		// and its Translate axes are the cabinet's.
		if(randomitem == 3)
		{
			if(itemtype < 3)
			{
				item = Instantiate(Resources.Load("Batteries"), transform.position, transform.rotation) as GameObject;
                item.transform.parent = transform;
                item.transform.Translate(Vector3.back * 0.75f);
                // The item sits 0.1 up, a little lower than the 0.15 used for lower-shelf clutter.
                item.transform.Translate(Vector3.up * 0.1f);
				// A negative disp moves it the other way, for example -0.4 shifts it 0.4 units to
				// the right.
				item.transform.Translate(Vector3.left * disp);
			}
			else
			{
				item = Instantiate(Resources.Load("Medicine"), transform.position, transform.rotation) as GameObject;
                item.transform.parent = transform;
                item.transform.Translate(Vector3.back * 0.75f);
                item.transform.Translate(Vector3.up * 0.1f);
				item.transform.Translate(Vector3.left * disp);
			}
		}
    }

    private void Update()
    {
        // Every cabinet runs this check, so one click casts one ray per cabinet; only a cabinet
        // whose own collider is hit reacts.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
        {
            // Camera.main is used, so the ray follows whichever camera is tagged as the main one.
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width*0.5f, Screen.height*0.5f, 0));
            RaycastHit hit;

            // Only the first collider along the ray within 4.25 units counts, so anything standing
            // in front of the cabinet blocks it.
            if (Physics.Raycast(ray, out hit, 4.25f))
            {
                // Only the first two BoxColliders found under the cabinet open or close it, so the
                // cabinet needs at least two of them.
                if (hit.collider == collision[0] || hit.collider == collision[1])
                {
                    // The flag flips at once, so a second click during an animation starts the
                    // opposite one straight away.
                    if (doorsopen == false)
                    {
                        doorsopen = true;
                        // The audio and animation shorthands use the AudioSource and legacy
                        // Animation on this same object, and the clip names must match the
                        // Animation component's entries.
                        audio.PlayOneShot(opendoors);
                        animation.Play("Cabinent_Open");

                    }
                    else
                    {
                        doorsopen = false;
                        audio.PlayOneShot(closedoors);
                        animation.Play("Cabinent_Close");

                    }

                }
            }
        }
    }
}
