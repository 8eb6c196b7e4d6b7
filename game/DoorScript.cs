/*
 * Toggles a door when the player clicks or presses E while the screen-center ray hits the door's
 * BoxCollider within 4 units. Opening clears LanterenLight.activeDoor and disables the
 * NavMeshObstacle on U3DMesh. Closing sets both back and plays the reverse animation through the
 * parent's DoorAnimControl.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{
	private void Start()
	{
		this.collision = base.GetComponentInChildren<BoxCollider>();
		this.animcontrol = base.transform.parent.GetComponent<DoorAnimControl>();
		this.doorblock = this.U3DMesh.GetComponent<NavMeshObstacle>();
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit, 4f) && raycastHit.collider == this.collision)
			{
				if (!this.dooropen)
				{
					LanterenLight.activeDoor = null;
					this.doorblock.enabled = false;
					this.dooropen = true;
					this.animcontrol.OpenDoor();
				}
				else
				{
					LanterenLight.activeDoor = base.gameObject;
					this.doorblock.enabled = true;
					this.dooropen = false;
					this.animcontrol.CloseDoor();
				}
			}
		}
	}

	/// <summary>
	/// Starts false, so the first interaction opens the door.
	/// </summary>
	private bool dooropen;

	private BoxCollider collision;

	private DoorAnimControl animcontrol;

	private NavMeshObstacle doorblock;

	public GameObject U3DMesh;
}
