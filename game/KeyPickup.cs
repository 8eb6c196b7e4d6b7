/*
 * Lets the player pick up a key by left-clicking or pressing E while looking at it from at most 4
 * units away. The key that is hit sets the static flag that its keyID picks and then destroys
 * itself. Because the flags are static, they outlive the key object and are shared by every
 * instance; nothing here clears them.
 */
using UnityEngine;

/// <summary>
/// A key: a click or E on it sets the flag for its keyID, the doors' numbering, and removes it.
/// </summary>
public class KeyPickup : MonoBehaviour {

	public static bool sleepkey;
	public static bool storagekey;
	public static bool librarykey;
	public static bool hbarkey;
	public static bool recordskey;
	public static bool cctvkey;
	public static bool wardrobekey;
	public static bool wardrobekey2;
	public static bool officekey;
	public static bool bathroomkey;
	public static bool chemadoor;
	public static bool chemawardrobe;
	public static bool crowbarkey;
	public static bool chembwardrobe;
	public static bool chemcwardrobe;
	public static bool meatkey;
	public static bool machineroomkey;
	public static bool sewercrowbar;
	public static bool sewercabinet;
	public static bool switch3key;
	public static bool acidkey;
	public int keyID;

	void Update () {
		// Both checks are true only in the frame the button or key goes down, so holding it picks
		// up nothing more.
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
		{
			// Ray from the screen centre, reaching 4 units, as the other pickups cast it.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
			RaycastHit hit;
			// Every key casts this same ray in its own Update, but only the key whose object owns
			// the first collider hit reacts. A nearer wall, or a collider on a child object, stops
			// the pickup.
			if (Physics.Raycast(ray, out hit, 4) && hit.collider.gameObject == gameObject)
			{
				// For example, keyID 3 sets librarykey. An ID outside 1 to 21 matches no case, so
				// no flag is set, yet the key is still destroyed below.
				switch (keyID)
				{
					case 1: sleepkey = true; break;
					case 2: storagekey = true; break;
					case 3: librarykey = true; break;
					case 4: hbarkey = true; break;
					case 5: recordskey = true; break;
					case 6: cctvkey = true; break;
					case 7: wardrobekey = true; break;
					case 8: wardrobekey2 = true; break;
					case 9: officekey = true; break;
					case 10: bathroomkey = true; break;
					case 11: chemadoor = true; break;
					case 12: chemawardrobe = true; break;
					case 13: crowbarkey = true; break;
					case 14: chembwardrobe = true; break;
					case 15: chemcwardrobe = true; break;
					case 16: meatkey = true; break;
					case 17: machineroomkey = true; break;
					case 18: sewercrowbar = true; break;
					case 19: sewercabinet = true; break;
					case 20: switch3key = true; break;
					case 21: acidkey = true; break;
				}
				Destroy(gameObject);
			}
		}
	}
}
