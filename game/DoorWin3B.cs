/*
 * Lets the player win the level by clicking or pressing E while the screen centre points at this
 * door within 4 units. It saves the lantern supplies and whether difficulty is normal, then calls
 * MatWinZone.Win to fade out.
 */
using UnityEngine;

public class DoorWin3B : MonoBehaviour {
	
	BoxCollider collision;
	public MatWinZone win; 
	bool activated;
	
	void Start () {
		collision=GetComponent<BoxCollider>();
		activated=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0) || Input.GetKeyDown("e"))
		{
		Ray ray1= Camera.main.ScreenPointToRay(new Vector3(Screen.width*0.5f,Screen.height*0.5f,0));
		RaycastHit hit1;
		if ( Physics.Raycast (ray1, out hit1, 4)){
			if (hit1.collider==collision && !activated){
				// Set first so clicks during the fade can't replay the sound or save again.
				activated=true;
			audio.Play();
			gameObject.tag="NullTag";
			PlayerPrefs.SetInt("batteriessave", LanterenLight.batteries);
			PlayerPrefs.SetInt("medicinesave", LanterenLight.medicine);
			PlayerPrefs.SetFloat("batterysave", LanterenLight.battery);
			if (MenuScript.difficulty=="normal"){
			PlayerPrefs.SetInt("survivor",0);
			}
			else {
				PlayerPrefs.SetInt("survivor",1);
				}
			win.Win();
			}
		}
		}
	
	}
}
