/*
 * Makes this object a drawer that the player opens or closes by clicking or pressing E while
 * looking at it. Start records the closed position on the axis chosen by movedirection. It spawns
 * one of five random clutter prefabs and sometimes a pickup, parenting them so they travel with
 * the drawer. Update starts OpenDrawer or CloseDrawer, and drawerenable stays false until that
 * coroutine reaches its end point. Each coroutine moves one step, waits 0.01 seconds and starts a
 * fresh copy of itself instead of looping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeskDrawer : MonoBehaviour
{
	private void Start()
	{
		// Integer Random.Range excludes its upper bound, so randomitem is 1 to 19 and itemtype is
		// 1 to 3; the item check below passes 1 time in 19.
		this.randomitem = UnityEngine.Random.Range(1, 20);
		this.itemtype = UnityEngine.Random.Range(1, 4);
		this.collision = base.GetComponent<MeshCollider>();
		this.drawerenable = true;
		// Directions "0" and "180" slide along world Z, and any other value slides along world X;
		// originalpos is the closed coordinate both coroutines measure from.
		if (this.movedirection == "0" || this.movedirection == "180")
		{
			this.originalpos = base.transform.position.z;
		}
		else
		{
			this.originalpos = base.transform.position.x;
		}
		// clutter is 1 to 5, each equally likely; 4 and 5 load the two unnumbered prefabs.
		this.clutter = UnityEngine.Random.Range(1, 6);
		if (this.clutter == 1)
		{
			this.stuff = (UnityEngine.Object.Instantiate(Resources.Load("clutter1(drawer)"), base.transform.position, base.transform.rotation) as GameObject);
			// Integer range, so the yaw is a whole degree from 0 to 358.
			this.randomrot = UnityEngine.Random.Range(0, 359);
			this.stuff.transform.localEulerAngles = new Vector3(0f, this.randomrot, base.transform.rotation.z);
			// Parented after placement so the clutter rides along with the drawer; Translate
			// without a Space argument lifts it 0.1 along its own up axis.
			this.stuff.transform.parent = base.transform;
			this.stuff.transform.Translate(Vector3.up * 0.1f);
		}
		else if (this.clutter == 2)
		{
			this.stuff = (UnityEngine.Object.Instantiate(Resources.Load("clutter2(drawer)"), base.transform.position, base.transform.rotation) as GameObject);
			this.randomrot = UnityEngine.Random.Range(0, 359);
			this.stuff.transform.localEulerAngles = new Vector3(0f, this.randomrot, base.transform.rotation.z);
			this.stuff.transform.parent = base.transform;
			this.stuff.transform.Translate(Vector3.up * 0.1f);
		}
		else if (this.clutter == 3)
		{
			this.stuff = (UnityEngine.Object.Instantiate(Resources.Load("clutter3(drawer)"), base.transform.position, base.transform.rotation) as GameObject);
			this.randomrot = UnityEngine.Random.Range(0, 359);
			this.stuff.transform.localEulerAngles = new Vector3(0f, this.randomrot, base.transform.rotation.z);
			this.stuff.transform.parent = base.transform;
			this.stuff.transform.Translate(Vector3.up * 0.1f);
		}
		else if (this.clutter == 4)
		{
			this.stuff = (UnityEngine.Object.Instantiate(Resources.Load("clutterwhatever"), base.transform.position, base.transform.rotation) as GameObject);
			this.randomrot = UnityEngine.Random.Range(0, 359);
			this.stuff.transform.localEulerAngles = new Vector3(0f, this.randomrot, base.transform.rotation.z);
			this.stuff.transform.parent = base.transform;
			this.stuff.transform.Translate(Vector3.up * 0.1f);
		}
		else
		{
			this.stuff = (UnityEngine.Object.Instantiate(Resources.Load("clutterwhatever2"), base.transform.position, base.transform.rotation) as GameObject);
			this.randomrot = UnityEngine.Random.Range(0, 359);
			this.stuff.transform.localEulerAngles = new Vector3(0f, this.randomrot, base.transform.rotation.z);
			this.stuff.transform.parent = base.transform;
			this.stuff.transform.Translate(Vector3.up * 0.1f);
		}
		if (this.randomitem == 5)
		{
			// itemtype 1 or 2 gives batteries and 3 gives medicine, so two thirds of spawned items
			// are batteries; unlike clutter, the item is not lifted.
			if (this.itemtype < 3)
			{
				this.item = (UnityEngine.Object.Instantiate(Resources.Load("Batteries"), base.transform.position, base.transform.rotation) as GameObject);
				this.randomrot = UnityEngine.Random.Range(0, 359);
				this.item.transform.localEulerAngles = new Vector3(0f, this.randomrot, base.transform.rotation.z);
				this.item.transform.parent = base.transform;
			}
			else
			{
				this.item = (UnityEngine.Object.Instantiate(Resources.Load("Medicine"), base.transform.position, base.transform.rotation) as GameObject);
				this.randomrot = UnityEngine.Random.Range(0, 359);
				this.item.transform.localEulerAngles = new Vector3(0f, this.randomrot, base.transform.rotation.z);
				this.item.transform.parent = base.transform;
			}
		}
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
		{
			// The ray passes through the middle of the screen, so the drawer reacts only when it
			// sits under the crosshair within 4.5 units.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
			RaycastHit raycastHit;
			// drawerenable is false while a coroutine is moving the drawer, so clicks during
			// motion are dropped and the two coroutines do not overlap.
			if (Physics.Raycast(ray, out raycastHit, 4.5f) && raycastHit.collider == this.collision && this.drawerenable)
			{
				if (!this.draweropen)
				{
					// draweropen flips when motion starts, not when it ends, so the next accepted
					// click reverses direction.
					this.draweropen = true;
					this.drawerenable = false;
					base.audio.PlayOneShot(this.deskopensnd, 1f);
					if (!this.drawerenable)
					{
						base.StartCoroutine("OpenDrawer");
					}
				}
				else
				{
					this.draweropen = false;
					this.drawerenable = false;
					base.audio.PlayOneShot(this.deskclosesnd, 1f);
					if (!this.drawerenable)
					{
						base.StartCoroutine("CloseDrawer");
					}
				}
			}
		}
	}

	/// <summary>
	/// Each call moves 2.5 × deltaTime toward originalpos ± 1.2, about 0.042 per step at 60 fps,
	/// which takes roughly 29 steps. The last step can pass the target by up to one step. If
	/// movedirection matches none of the four strings, nothing moves and drawerenable stays false.
	/// </summary>
	private IEnumerator OpenDrawer()
	{
		// "0" opens toward +Z, "180" toward −Z, "90" toward +X and "270" toward −X.
		if (this.movedirection == "0")
		{
			this.finalpos = this.originalpos + 1.2f;
			if (base.transform.position.z < this.finalpos)
			{
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + 2.5f * Time.deltaTime);
				yield return new WaitForSeconds(0.01f);
				// Starts a new instance of this coroutine for the next step; the current one then
				// reaches yield break and ends.
				base.StartCoroutine("OpenDrawer");
			}
			else
			{
				this.drawerenable = true;
			}
		}
		else if (this.movedirection == "180")
		{
			this.finalpos = this.originalpos - 1.2f;
			if (base.transform.position.z > this.finalpos)
			{
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 2.5f * Time.deltaTime);
				yield return new WaitForSeconds(0.01f);
				base.StartCoroutine("OpenDrawer");
			}
			else
			{
				this.drawerenable = true;
			}
		}
		else if (this.movedirection == "270")
		{
			this.finalpos = this.originalpos - 1.2f;
			if (base.transform.position.x > this.finalpos)
			{
				base.transform.position = new Vector3(base.transform.position.x - 2.5f * Time.deltaTime, base.transform.position.y, base.transform.position.z);
				yield return new WaitForSeconds(0.01f);
				base.StartCoroutine("OpenDrawer");
			}
			else
			{
				this.drawerenable = true;
			}
		}
		else if (this.movedirection == "90")
		{
			this.finalpos = this.originalpos + 1.2f;
			if (base.transform.position.x < this.finalpos)
			{
				base.transform.position = new Vector3(base.transform.position.x + 2.5f * Time.deltaTime, base.transform.position.y, base.transform.position.z);
				yield return new WaitForSeconds(0.01f);
				base.StartCoroutine("OpenDrawer");
			}
			else
			{
				this.drawerenable = true;
			}
		}
		yield break;
	}

	/// <summary>
	/// Closing moves a fixed 0.07 per step, independent of frame rate, until the coordinate reaches
	/// or passes originalpos. From an opening of 1.2 this takes 18 steps and ends 0.06 past the
	/// closed point.
	/// </summary>
	private IEnumerator CloseDrawer()
	{
		if (this.movedirection == "0")
		{
			this.finalpos = this.originalpos;
			if (base.transform.position.z > this.originalpos)
			{
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.07f);
				yield return new WaitForSeconds(0.01f);
				base.StartCoroutine("CloseDrawer");
			}
			else
			{
				this.drawerenable = true;
			}
		}
		else if (this.movedirection == "180")
		{
			this.finalpos = this.originalpos;
			if (base.transform.position.z < this.originalpos)
			{
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + 0.07f);
				yield return new WaitForSeconds(0.01f);
				base.StartCoroutine("CloseDrawer");
			}
			else
			{
				this.drawerenable = true;
			}
		}
		else if (this.movedirection == "270")
		{
			this.finalpos = this.originalpos;
			if (base.transform.position.x < this.originalpos)
			{
				base.transform.position = new Vector3(base.transform.position.x + 0.07f, base.transform.position.y, base.transform.position.z);
				yield return new WaitForSeconds(0.01f);
				base.StartCoroutine("CloseDrawer");
			}
			else
			{
				this.drawerenable = true;
			}
		}
		else if (this.movedirection == "90")
		{
			this.finalpos = this.originalpos;
			if (base.transform.position.x > this.originalpos)
			{
				base.transform.position = new Vector3(base.transform.position.x - 0.07f, base.transform.position.y, base.transform.position.z);
				yield return new WaitForSeconds(0.01f);
				base.StartCoroutine("CloseDrawer");
			}
			else
			{
				this.drawerenable = true;
			}
		}
		yield break;
	}

	private bool draweropen;

	private MeshCollider collision;

	public AudioClip deskopensnd;

	public AudioClip deskclosesnd;

	public AudioClip desklocksnd;

	public string movedirection;

	private float originalpos;

	/// <summary>
	/// Input gate: cleared when a click starts motion, and set again only when the coroutine
	/// reaches its end point.
	/// </summary>
	private bool drawerenable;

	private float finalpos;

	private int clutter;

	private GameObject stuff;

	private float randomrot;

	private int randomitem;

	private int itemtype;

	private GameObject item;
}
