/*
 * Toggles a door open or closed through the parent's DoorAnimControl when the center-screen ray
 * hits its BoxCollider within 4 units. Only the first opening sets JumpscarePincher.spawn.
 */
using UnityEngine;

public class DoorMonsterScript : MonoBehaviour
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
					if (!this.runonce)
					{
						JumpscarePincher.spawn = true;
						this.runonce = true;
					}
					LanterenLight.activeDoor = null;
					// The NavMeshObstacle on U3DMesh is off while the door is open and on while it
					// is closed, matching LanterenLight.activeDoor being null or this object.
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

	private bool dooropen;

	private BoxCollider collision;

	private DoorAnimControl animcontrol;

	private NavMeshObstacle doorblock;

	public GameObject U3DMesh;

	private bool runonce;
}
