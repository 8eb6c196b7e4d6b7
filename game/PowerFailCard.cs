using UnityEngine;
using System.Collections;

public class PowerFailCard : MonoBehaviour {
	
	public static bool forcefail=false;
	bool runonce;
	public AudioClip powerfail;

	// Use this for initialization
	void Start () {
		forcefail=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Fires on the fourth card; forcefail follows 5 seconds later.
		if(KeyCardController.keycards>3 && !runonce){
			runonce=true;
			StartCoroutine("PowerDestroy");
		}
	}
	
	IEnumerator PowerDestroy() {
		yield return new WaitForSeconds(5);
		forcefail=true;
		audio.PlayOneShot(powerfail,1);
	}
}
