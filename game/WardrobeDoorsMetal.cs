/*
 * Stocks a wardrobe with random loot and clutter once in Start, then opens and closes its doors
 * when the player clicks or presses E while looking at it. Start may put one batteries or medicine
 * item on the middle shelf, then fills the middle, top and bottom shelves in turn with one to
 * three clutter prefabs each, all parented to the wardrobe. Update reads input every frame and
 * casts a ray from the screen centre. A hit on either door collider flips the doorsopen flag and
 * plays the matching sound and animation.
 */
using UnityEngine;

public class WardrobeDoorsMetal : MonoBehaviour {
	
	/// <summary>
	/// Starts false, so the first accepted press plays the open clip. It only records which clip to
	/// play next, not how far the animation has run.
	/// </summary>
	private bool doorsopen;
	/// <summary>
	/// Filled once in Start from this object and its children; Update compares ray hits only
	/// against the first two entries, so the array needs at least two.
	/// </summary>
	private BoxCollider[] collision;
	public AudioClip opendoors;
	public AudioClip closedoors;
	private int clutternum;
	
	private GameObject item;
	private GameObject usefulitem;
	private GameObject usefulitem2;
	private GameObject usefulitem3;
	/// <summary>
	/// Drawn once in Start; when a useful item spawns, this picks batteries or medicine.
	/// </summary>
	private int itemtype;
	/// <summary>
	/// Drawn once in Start; only the value 5 spawns a useful item.
	/// </summary>
	private int itemchance;
	
	private float jitter;
	
	/// <summary>
	/// Both values are drawn again for each shelf and for each extra item, so they hold only the
	/// latest draw.
	/// </summary>
	private int cluttertype;
	private int clutteramount;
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
	/// 1 sends a two-item shelf's second piece left, 2 sends it right.
	/// </summary>
	private int clutterside;
	
	public GUIStyle pickText;
	
	void Start() {
		// Gathered before anything is spawned, so objects that Start later parents under the
		// wardrobe are not in this array.
		collision = GetComponentsInChildren<BoxCollider>();
		
		// The integer Random.Range excludes its upper bound, so this yields 1 to 5 and the item
		// spawns one time in five.
		itemchance = Random.Range(1,6);
		// Yields 1 to 3: values 1 and 2 choose batteries and 3 chooses medicine, a two-in-three
		// versus one-in-three split.
		itemtype = Random.Range(1,4);
		clutteramount = Random.Range(1,4);
		
		if (itemchance == 5){
			if (itemtype < 3)
				usefulitem = (GameObject)Instantiate(Resources.Load("Batteries"), transform.position, transform.rotation);
			else
				usefulitem = (GameObject)Instantiate(Resources.Load("Medicine"), transform.position, transform.rotation);							
			// Parenting makes the item move with the wardrobe. Translate works in the object's own
			// space by default, and those axes match the wardrobe's because Instantiate was given
			// its rotation.
			usefulitem.transform.parent = transform;
			usefulitem.transform.Translate(Vector3.back*0.85f);
			// The item sits 0.85 units back at the middle shelf height of 2.15, in front of the
			// clutter placed 1.25 back.
			usefulitem.transform.Translate(Vector3.up*2.15f);
			// jitter is reused as a scratch value for every sideways offset below; each use
			// overwrites the last.
			jitter = Random.Range(-0.7f,0.7f);
			usefulitem.transform.Translate(Vector3.left*jitter);
		}
		
		// Yields 1 to 5. Values 1 and 2 load prefabs 1 and 2, and values 3, 4 and 5 load prefabs
		// 4, 5 and 6.
		cluttertype = Random.Range(1,6);
		
		if (cluttertype == 1)
			stuff = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
		else if (cluttertype == 2)
			stuff = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
		else if (cluttertype == 3)
			stuff = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
		else if (cluttertype == 4)
			stuff = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
		else
			stuff = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
		// The first middle-shelf piece always spawns, 1.25 back and 2.15 up.
		stuff.transform.parent = transform;
		stuff.transform.Translate(Vector3.back*1.25f);
		stuff.transform.Translate(Vector3.up*2.15f);
		
		// A shelf with one piece gets a wider jitter of ±0.75, so it can sit anywhere along the
		// shelf; a fuller shelf keeps its first piece within ±0.25.
		if (clutteramount == 1)
			jitter = Random.Range(-0.75f,0.75f);
		else
			jitter = Random.Range(-0.25f,0.25f);
		// For one piece the left offset runs from 0 (jitter −0.75) to 1.5 (jitter +0.75);
		// otherwise it runs from 0.5 to 1.0.
		stuff.transform.Translate(Vector3.left*(0.75f+jitter));
		
		// A second piece goes 1 unit back rather than 1.25, mirrored to the right or placed on the
		// same left side.
		if (clutteramount == 2){
	
			// Yields 1 or 2, a coin toss for the second piece's side.
			clutterside = Random.Range(1,3);
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
			
			stuff2.transform.parent = transform;
			stuff2.transform.Translate(Vector3.back);
			stuff2.transform.Translate(Vector3.up*2.15f);
			
			jitter = Random.Range(-0.25f,0.25f);
			// With clutterside 1 both pieces sit about 0.75 left, one slightly in front of the
			// other; with 2 they sit about 0.75 either side of centre.
			if (clutterside == 1)
				stuff2.transform.Translate(Vector3.left*(0.75f+jitter));
			else
				stuff2.transform.Translate(Vector3.right*(0.75f+jitter));
		}
	
		// Three pieces on the shelf: the first about 0.75 left, this one about 2.25 left and the
		// next about 0.75 right, each ±0.25, all 1.25 back.
		if (clutteramount == 3){
	
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff2 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
			stuff2.transform.parent = transform;
			stuff2.transform.Translate(Vector3.back*1.25f);
			stuff2.transform.Translate(Vector3.up*2.15f);
			
			jitter = Random.Range(-0.25f,0.25f);
			// Jitter 0.1, for example, puts this piece 2.35 units to the left.
			stuff2.transform.Translate(Vector3.left*(2.25f+jitter));
			
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff3 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff3 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff3 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff3 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff3 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
			stuff3.transform.parent = transform;
			stuff3.transform.Translate(Vector3.back*1.25f);
			stuff3.transform.Translate(Vector3.up*2.15f);
			
			jitter = Random.Range(-0.25f,0.25f);
			// Right 0.75 mirrors the first piece's slot on the other side.
			stuff3.transform.Translate(Vector3.right*(0.75f+jitter));

		}
		
		// The top shelf draws its own piece count, independent of the middle shelf.
		clutteramount = Random.Range(1,4);
		cluttertype = Random.Range(1,6);
		
		if (cluttertype == 1)
			stuff4 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
		else if (cluttertype == 2)
			stuff4 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
		else if (cluttertype == 3)
			stuff4 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
		else if (cluttertype == 4)
			stuff4 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
		else
			stuff4 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
		stuff4.transform.parent = transform;
		stuff4.transform.Translate(Vector3.back*1.25f);
		// Top shelf height is 4.05; the layout below repeats the middle shelf's rules.
		stuff4.transform.Translate(Vector3.up*4.05f);
		
		if (clutteramount == 1)
			jitter = Random.Range(-0.75f,0.75f);
		else
			jitter = Random.Range(-0.25f,0.25f);
		stuff4.transform.Translate(Vector3.left*(0.75f+jitter));
		
		// Only one of these two blocks can run for a given count, so stuff5 is assigned by at most
		// one of them.
		if (clutteramount == 2){
	
			clutterside = Random.Range(1,3);
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
			
			stuff5.transform.parent = transform;
			stuff5.transform.Translate(Vector3.back);
			stuff5.transform.Translate(Vector3.up*4.05f);
			
			jitter = Random.Range(-0.25f,0.25f);
			if (clutterside == 1)
				stuff5.transform.Translate(Vector3.left*(0.75f+jitter));
			else
				stuff5.transform.Translate(Vector3.right*(0.75f+jitter));
		}
		
		if (clutteramount == 3){
	
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff5 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
			stuff5.transform.parent = transform;
			stuff5.transform.Translate(Vector3.back*1.25f);
			stuff5.transform.Translate(Vector3.up*4.05f);
			
			jitter = Random.Range(-0.25f,0.25f);
			stuff5.transform.Translate(Vector3.left*(2.25f+jitter));
			
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff6 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff6 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff6 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff6 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff6 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
			stuff6.transform.parent = transform;
			stuff6.transform.Translate(Vector3.back*1.25f);
			stuff6.transform.Translate(Vector3.up*4.05f);
			
			jitter = Random.Range(-0.25f,0.25f);
			stuff6.transform.Translate(Vector3.right*(0.75f+jitter));

		}
		
		// The bottom shelf draws its count fresh as well and repeats the same layout at height
		// 0.15.
		clutteramount = Random.Range(1,4);
		cluttertype = Random.Range(1,6);
		
		if (cluttertype == 1)
			stuff7 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
		else if (cluttertype == 2)
			stuff7 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
		else if (cluttertype == 3)
			stuff7 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
		else if (cluttertype == 4)
			stuff7 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
		else
			stuff7 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
		stuff7.transform.parent = transform;
		stuff7.transform.Translate(Vector3.back*1.25f);
		// At 0.15 up this piece rests on the lowest shelf.
		stuff7.transform.Translate(Vector3.up*0.15f);
		
		if (clutteramount == 1)
			jitter = Random.Range(-0.75f,0.75f);
		else
			jitter = Random.Range(-0.25f,0.25f);
		stuff7.transform.Translate(Vector3.left*(0.75f+jitter));
		
		// Same two-piece rule as above: one unit back, then left or right by a coin toss.
		if (clutteramount == 2){
	
			clutterside = Random.Range(1,3);
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
			
			stuff8.transform.parent = transform;
			stuff8.transform.Translate(Vector3.back);
			stuff8.transform.Translate(Vector3.up*0.15f);
			
			jitter = Random.Range(-0.25f,0.25f);
			if (clutterside == 1)
				stuff8.transform.Translate(Vector3.left*(0.75f+jitter));
			else
				stuff8.transform.Translate(Vector3.right*(0.75f+jitter));
		}
		
		// Same three-piece rule: pieces at about 0.75 left, 2.25 left and 0.75 right.
		if (clutteramount == 3){
	
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff8 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
			stuff8.transform.parent = transform;
			stuff8.transform.Translate(Vector3.back*1.25f);
			stuff8.transform.Translate(Vector3.up*0.15f);
			
			jitter = Random.Range(-0.25f,0.25f);
			stuff8.transform.Translate(Vector3.left*(2.25f+jitter));
			
			cluttertype = Random.Range(1,6);
		
			if (cluttertype == 1)
				stuff9 = (GameObject)Instantiate(Resources.Load("scienceclutter/1"), transform.position, transform.rotation);
			else if (cluttertype == 2)
				stuff9 = (GameObject)Instantiate(Resources.Load("scienceclutter/2"), transform.position, transform.rotation);
			else if (cluttertype == 3)
				stuff9 = (GameObject)Instantiate(Resources.Load("scienceclutter/4"), transform.position, transform.rotation);
			else if (cluttertype == 4)
				stuff9 = (GameObject)Instantiate(Resources.Load("scienceclutter/5"), transform.position, transform.rotation);
			else
				stuff9 = (GameObject)Instantiate(Resources.Load("scienceclutter/6"), transform.position, transform.rotation);
		
			stuff9.transform.parent = transform;
			stuff9.transform.Translate(Vector3.back*1.25f);
			stuff9.transform.Translate(Vector3.up*0.15f);
			
			jitter = Random.Range(-0.25f,0.25f);
			// Once this last piece is placed, the wardrobe holds between three and nine clutter
			// pieces, plus the optional item.
			stuff9.transform.Translate(Vector3.right*(0.75f+jitter));
	
		}	
		
	}
	
	/// <summary>
	/// Polled every frame. The input checks below are true only on the frame a press begins, so
	/// holding the button or key toggles the doors once.
	/// </summary>
	void Update() {
		
		// Mouse button 0 and the E key act the same way.
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E)){
		
			// The ray passes through the exact centre of the main camera's view; ScreenPointToRay
			// ignores the z value of 0.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width*0.5f, Screen.height*0.5f,0));
			RaycastHit hit;
			
			// The reach is 4.25 units, and only the first collider struck counts, so anything
			// nearer along the line keeps the doors from toggling.
			if (Physics.Raycast(ray, out hit, 4.25f)){
				// Either of the first two gathered colliders counts as a door hit.
				if (hit.collider == collision[0] || hit.collider == collision[1]){
					// A press while a clip is still running flips the flag and starts the other
					// clip at once, because Animation.Play stops other clips in the same layer by
					// default.
					if (doorsopen == false){
						doorsopen = true;
						// PlayOneShot layers the clip over any sound already playing on this
						// AudioSource rather than cutting it off.
						audio.PlayOneShot(opendoors);
						animation.Play("WardrobeOpen");
					}else{
						doorsopen = false;
						audio.PlayOneShot(closedoors);
						animation.Play("WardrobeClose");
					}
				}
			}
		}
	}
	
}
