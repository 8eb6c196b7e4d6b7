using UnityEngine;

/// <summary>
/// Trigger zone that switches the footstep material for whatever enters it.
/// </summary>
public class ChangeFootsteps : MonoBehaviour {
	public int desiredMaterial;
	 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering sets the index, not just the player.
	/// </summary>
	void OnTriggerEnter () {
		MaterialController.materialindex = desiredMaterial;
	}
}
