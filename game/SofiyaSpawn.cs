using UnityEngine;

/// <summary>
/// Keeps Sofiya hidden until SpawnSofia shows her.
/// </summary>
public class SofiyaSpawn : MonoBehaviour {

	public GameObject sofiya;

	void Start () {
		sofiya.SetActive(false);
	}

	public void SpawnSofia () {
		sofiya.SetActive(true);
	}
}
