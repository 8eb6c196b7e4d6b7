using UnityEngine;
using System.Collections;

public class SlendySpawner : MonoBehaviour {

public GameObject slendy;

	// Use this for initialization
	void Start () {
		slendy.SetActive(false);
		StartCoroutine("ForceSpawn");
	}
	
	// Update is called once per frame
	void Update () {
	
		// Appears on the first page or after 90 seconds, whichever comes first.
		if(PageController.pages>0){
			slendy.SetActive(true);
		}
	}
	
	IEnumerator ForceSpawn(){
		yield return new WaitForSeconds(90);
		slendy.SetActive(true);
	
	}
}
