/*
 * Each frame, Space activates the explosion object and hides the portal, and P loads scene index
 * 2; the two checks are independent.
 */
using UnityEngine;

public class ControlExplosion : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			this.explosion.SetActive(true);
			this.portal.SetActive(false);
		}
		if (Input.GetKeyDown(KeyCode.P))
		{
			Application.LoadLevel(2);
		}
	}

	public GameObject explosion;

	public GameObject portal;
}
