using UnityEngine;

/// <summary>
/// The footstep material, set by ChangeFootsteps.
/// </summary>
public class MaterialController : MonoBehaviour {

	public static int materialindex;
}
