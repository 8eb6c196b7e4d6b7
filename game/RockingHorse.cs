using UnityEngine;

public class RockingHorse : MonoBehaviour {
	
	private float angle;
	private float x;
	
	// Use this for initialization
	void Start () {
		angle = 0.0f;
		x = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		x += 1.75f * Time.deltaTime;
        // Swings between -6 and +6 degrees; one full rock takes about 3.6 seconds.
        angle = Mathf.Sin(x) * 6.0f;
	    transform.eulerAngles = new Vector3(0.0f, 55.65f, angle);
	}
}
