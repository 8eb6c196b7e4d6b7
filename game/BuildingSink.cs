/*
 * Waits 4.5 seconds after Start, then each frame lowers the object by 4 units per second while
 * turning it 6 degrees per second about its X and Y axes.
 */
using System.Collections;
using UnityEngine;

public class BuildingSink : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine("SinkBuilding");
	}

	private void Update()
	{
		if (this.sink)
		{
			base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y - 4f * Time.deltaTime, base.transform.position.z);
			base.transform.Rotate(-6f * Time.deltaTime, -6f * Time.deltaTime, 0f);
		}
	}

	private IEnumerator SinkBuilding()
	{
		yield return new WaitForSeconds(4.5f);
		this.sink = true;
		yield break;
	}

	private bool sink;
}
