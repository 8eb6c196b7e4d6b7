using UnityEngine;

/// <summary>
/// Trigger that sets spawnpincher when the player enters it.
/// </summary>
public class PincherSpawnZone : MonoBehaviour {

	public static bool spawnpincher;

	void Start () {
		spawnpincher = false;
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player")
		{
			spawnpincher = true;
		}
	}
}
