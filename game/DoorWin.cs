/*
 * Acts only on the first click or E press whose center-screen ray hits this BoxCollider within 4
 * units. It plays a sound, retags the object, and saves LanterenLight's batteries, medicine and
 * battery values plus a survivor flag to PlayerPrefs. It then calls MatWinZone.Win.
 */
using UnityEngine;

public class DoorWin : MonoBehaviour
{
	private void Start()
	{
		this.collision = base.GetComponent<BoxCollider>();
		this.activated = false;
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit, 4f) && raycastHit.collider == this.collision && !this.activated)
			{
				this.activated = true;
				base.audio.Play();
				base.gameObject.tag = "NullTag";
				PlayerPrefs.SetInt("batteriessave", LanterenLight.batteries);
				PlayerPrefs.SetInt("medicinesave", LanterenLight.medicine);
				PlayerPrefs.SetFloat("batterysave", LanterenLight.battery);
				// survivor is 0 only for difficulty "normal"; any other value stores 1.
				if (MenuScript.difficulty == "normal")
				{
					PlayerPrefs.SetInt("survivor", 0);
				}
				else
				{
					PlayerPrefs.SetInt("survivor", 1);
				}
				this.win.Win();
			}
		}
	}

	private BoxCollider collision;

	public MatWinZone win;

	private bool activated;
}
