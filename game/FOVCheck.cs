using UnityEngine;

/// <summary>
/// On the player's camera: whether the stalker can be seen, and whether the player is looking at it.
/// </summary>
public class FOVCheck : MonoBehaviour {

	public GameObject slender;
	/// <summary>
	/// True while nothing stands between the camera and the stalker.
	/// </summary>
	public static bool lineofsight;
	/// <summary>
	/// True while there is a line of sight and the stalker is within half the field of view of the camera's forward.
	/// </summary>
	public static bool fullvision;
	Camera cam;

	void Start () {
		cam = GetComponent<Camera>();
	}

	void Update () {
		Vector3 toSlender = slender.transform.position - transform.position;
		RaycastHit hit;
		lineofsight = Physics.Raycast(transform.position, toSlender, out hit, Mathf.Infinity) && hit.transform.IsChildOf(slender.transform);
		fullvision = lineofsight && Vector3.Angle(transform.forward, toSlender) < cam.fieldOfView / 2;
	}
}
