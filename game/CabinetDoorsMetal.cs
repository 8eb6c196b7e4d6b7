/*
 * Fills a metal cabinet with random props on start and toggles its doors when the player aims at
 * them. Start loads prefabs by resource path, spawns them at the cabinet's pose, parents them to
 * the cabinet so they move with it, and nudges each along the cabinet's own axes onto a shelf.
 * Update casts a ray from the screen centre on each click or E press. When that ray hits one of
 * the first two box colliders, it flips doorsopen and plays the matching sound and animation.
 */
using UnityEngine;

public class CabinetDoorsMetal : MonoBehaviour {
	/// <summary>
	/// Sets which way the next toggle goes: false plays the open clip and animation, true plays the
	/// close ones.
	/// </summary>
	private bool doorsopen;
	/// <summary>
	/// Box colliders on this object and its children, gathered in Start. Update compares only
	/// against entries 0 and 1, so at least two must exist or the comparison throws.
	/// </summary>
	private BoxCollider[] collision;
	public AudioClip opendoors;
	public AudioClip closedoors;
		
	// Use this for initialization
	void Start () {
		collision = GetComponentsInChildren<BoxCollider>();
		// Integer Random.Range excludes the upper bound, so randomitem is 1 to 5 and an item
		// spawns only on 3, a one-in-five chance. itemtype is 1 to 3: 1 or 2 gives batteries and 3
		// gives medicine.
		randomitem = Random.Range(1,6);
		itemtype = Random.Range (1,4);
		if(randomitem == 3){
			if(itemtype < 3){
			item = Instantiate(Resources.Load("Batteries"), this.transform.position, this.transform.rotation) as GameObject;
			item.transform.parent = this.transform;
			// Translate works in the item's local space, which starts equal to the cabinet's
			// rotation. These steps push it 0.6 back and 0.1 up relative to the cabinet, then
			// sideways by disp.
			item.transform.Translate(Vector3.back * 0.6f);
			item.transform.Translate(Vector3.up * 0.1f);
			item.transform.Translate(Vector3.left * disp);
			} else {
				item = Instantiate(Resources.Load("Medicine"), this.transform.position, this.transform.rotation) as GameObject;
			item.transform.parent = this.transform;
			item.transform.Translate(Vector3.back * 0.6f);
			item.transform.Translate(Vector3.up * 0.1f);
			item.transform.Translate(Vector3.left * disp);
			}
		}
		
		
		disp = Random.Range (-1f,1f);
		// The first clutter roll is 1 to 5, and the branches map 1, 2, 3, 4 and 5 to the paths
		// "scienceclutter/1", "/2", "/4", "/5" and "/6".
		clutter = Random.Range(1,6);
		if(clutter == 1){ 
			stuff = Instantiate(Resources.Load("scienceclutter/1"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 2){
			stuff = Instantiate(Resources.Load("scienceclutter/2"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 3){
			stuff = Instantiate(Resources.Load("scienceclutter/4"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 4){
			stuff = Instantiate(Resources.Load("scienceclutter/5"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else {
			stuff = Instantiate(Resources.Load("scienceclutter/6"), this.transform.position, this.transform.rotation) as GameObject;
		}
		randrot = Random.Range(0,359);
		stuff.transform.parent = this.transform;
		stuff.transform.localEulerAngles = new Vector3(0,transform.rotation.y,transform.rotation.z);
		jitter = Random.Range(-0.2f,0.2f);
		// Lower shelf, centre slot: 0.75 back give or take 0.2, 0.15 up, and a sideways shift
		// between -0.3 and 0.3.
		stuff.transform.Translate(Vector3.back * (0.75f+jitter));
		stuff.transform.Translate(Vector3.up * 0.15f);
		jitter = Random.Range(-0.3f,0.3f);

		stuff.transform.Translate(Vector3.left*jitter);
		
		
		// The remaining rolls use Random.Range(1,5), so clutter is 1 to 4 and loads "/1", "/2",
		// "/4" or "/5".
		clutter = Random.Range(1,5);
		if(clutter == 1){
			stuff2 = Instantiate(Resources.Load("scienceclutter/1"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 2){
			stuff2 = Instantiate(Resources.Load("scienceclutter/2"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 3){
			stuff2 = Instantiate(Resources.Load("scienceclutter/4"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 4){
			stuff2 = Instantiate(Resources.Load("scienceclutter/5"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else {
			stuff2 = Instantiate(Resources.Load("scienceclutter/6"), this.transform.position, this.transform.rotation) as GameObject;
		}
		randrot = Random.Range(0,359);
		stuff2.transform.parent = this.transform;
		stuff2.transform.localEulerAngles = new Vector3(0,transform.rotation.y,transform.rotation.z);
		jitter = Random.Range(-0.2f,0.2f);
		stuff2.transform.Translate(Vector3.back * (0.75f+jitter));
		stuff2.transform.Translate(Vector3.up * 0.15f);
		// The second prop shares the lower shelf but sits 0.5 to 1.0 to the left of centre.
		jitter = Random.Range(0.5f,1.0f);
		stuff2.transform.Translate(Vector3.left*jitter);
		
		clutter = Random.Range(1,5);
		if(clutter == 1){
			stuff3 = Instantiate(Resources.Load("scienceclutter/1"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 2){
			stuff3 = Instantiate(Resources.Load("scienceclutter/2"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 3){
			stuff3 = Instantiate(Resources.Load("scienceclutter/4"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 4){
			stuff3 = Instantiate(Resources.Load("scienceclutter/5"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else {
			stuff3 = Instantiate(Resources.Load("scienceclutter/6"), this.transform.position, this.transform.rotation) as GameObject;
		}
		randrot = Random.Range(0,359);
		stuff3.transform.parent = this.transform;
		stuff3.transform.localEulerAngles = new Vector3(0,transform.rotation.y,transform.rotation.z);
		jitter = Random.Range(-0.2f,0.2f);
		stuff3.transform.Translate(Vector3.back * (0.75f+jitter));
		stuff3.transform.Translate(Vector3.up * 0.15f);
		jitter = Random.Range(0.5f,1.0f);
		// The third prop mirrors the second, 0.5 to 1.0 to the right.
		stuff3.transform.Translate(Vector3.right*jitter);
		
		clutter = Random.Range(1,5);
		if(clutter == 1){
			stuff4 = Instantiate(Resources.Load("scienceclutter/1"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 2){
			stuff4 = Instantiate(Resources.Load("scienceclutter/2"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 3){
			stuff4 = Instantiate(Resources.Load("scienceclutter/4"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 4){
			stuff4 = Instantiate(Resources.Load("scienceclutter/5"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else {
			stuff4 = Instantiate(Resources.Load("scienceclutter/6"), this.transform.position, this.transform.rotation) as GameObject;
		}
		randrot = Random.Range(0,359);
		stuff4.transform.parent = this.transform;
		stuff4.transform.localEulerAngles = new Vector3(0,transform.rotation.y,transform.rotation.z);
		// The fourth and fifth props go on the upper shelf at a fixed 0.5 back and 1.55 up, with
		// no depth jitter. This one shifts 0.5 to 1.0 right, and the fifth shifts the same amount
		// left.
		stuff4.transform.Translate(Vector3.back * 0.5f);
		stuff4.transform.Translate(Vector3.up * 1.55f);
		jitter = Random.Range(0.5f,1.0f);
		stuff4.transform.Translate(Vector3.right*jitter);
		
		clutter = Random.Range(1,5);
		if(clutter == 1){
			stuff5 = Instantiate(Resources.Load("scienceclutter/1"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 2){
			stuff5 = Instantiate(Resources.Load("scienceclutter/2"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 3){
			stuff5 = Instantiate(Resources.Load("scienceclutter/4"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else if(clutter == 4){
			stuff5 = Instantiate(Resources.Load("scienceclutter/5"), this.transform.position, this.transform.rotation) as GameObject;
		}
		else {
			stuff5 = Instantiate(Resources.Load("scienceclutter/6"), this.transform.position, this.transform.rotation) as GameObject;
		}
		randrot = Random.Range(0,359);
		stuff5.transform.parent = this.transform;
		stuff5.transform.localEulerAngles = new Vector3(0,transform.rotation.y,transform.rotation.z);
		stuff5.transform.Translate(Vector3.back * 0.5f);
		stuff5.transform.Translate(Vector3.up * 1.55f);
		jitter = Random.Range(0.5f,1.0f);
		stuff5.transform.Translate(Vector3.left*jitter);
	}
	
	// Update is called once per frame
	void Update () {
		// Both inputs share one check. The ray starts at the middle of the screen, so the player
		// must be looking at the doors from within 4.25 units.
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E)){
			Ray searchRay = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
			RaycastHit hit;
			if(Physics.Raycast(searchRay, out hit, 4.25f)){
				// Either door collider counts; a hit on anything else, including child colliders
				// past index 1, is ignored.
				if(hit.collider == collision[0] || hit.collider == collision[1]){
					if(doorsopen == false){
						doorsopen = true;
						audio.PlayOneShot(opendoors);
						animation.Play("Cabinent_Open");
					} else {
						doorsopen = false;
						audio.PlayOneShot(closedoors);
						animation.Play("Cabinent_Close");
					}
				}
			}
		}
	}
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
	private float disp;
	/// <summary>
	/// A scratch value reused for each prop's random offsets; only the latest roll is kept.
	/// </summary>
	private float jitter;
}
