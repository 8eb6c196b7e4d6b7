/*
 * Lets the player pick up chemical bottles. A left click or E casts a ray from the screen centre
 * up to 4 units. A hit on a "Chemicals"-tagged collider plays a sound, destroys that collider's
 * parent object, raises the shared static count and shows a label for 3 seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class ChemicalsPickup : MonoBehaviour {
	public AudioClip bottlePickup;
	public GUIStyle pickText;
	public static int chemicals = 0;
	private bool showChemicalsText;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E)){
			Ray searchRay = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
			RaycastHit hit;
			if (Physics.Raycast(searchRay, out hit, 4)) {
				if(hit.collider.gameObject.tag == "Chemicals") {
					audio.PlayOneShot(bottlePickup, 1);
					// Remove the prefab from view.
					Destroy(hit.collider.transform.parent.gameObject);
					StartCoroutine("ShowText");
					chemicals++;
				}

			}
		}
	}
	
	IEnumerator ShowText() {
			showChemicalsText = true;
			yield return new WaitForSeconds(3);
			showChemicalsText = false;
	}
	
	void OnGUI() {
		if(showChemicalsText == true) {
			GUI.Label(new Rect(Screen.width/2 - 100,Screen.height/2 - 10,200,20),"Picked up Reactive Chemical " + chemicals + "/3", pickText);
		}
	}	
}
