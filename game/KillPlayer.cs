/*
 * When the shared static playerdead flag is set, each frame disables the player's
 * CharacterController and camera script and swings the body toward slenderMan.
 */
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Xsl;


public class KillPlayer : MonoBehaviour
{
	public static bool playerdead;

	private bool runonce;

	public CharacterController controller;

	private bool once;

	public vp_FPSCamera camera;

	public GameObject slenderMan;

	private void Start()
	{
		playerdead = false;
		runonce = false;
		once = false;
	}

	private void Update()
	{
		if (playerdead)
		{
			controller.height = 2.5f;
			controller.enabled = false;
			if (!once)
			{
				camera.enabled = false;
				Vector3 facing = Quaternion.LookRotation(slenderMan.transform.position - base.gameObject.transform.FindChild("FPSCamera").transform.position).eulerAngles;
				// Zeroing pitch and roll keeps only the yaw, so the body turns level instead of
				// tilting toward the target.
				facing.x = 0f;
				facing.z = 0f;
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(facing), 1f * Time.deltaTime);
			}
		}
	}
}
