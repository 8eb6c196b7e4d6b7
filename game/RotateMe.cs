/*
 * Spins the object by rotationSpeed degrees per second about each enabled local axis. With several
 * axes enabled, it applies the rotations in X, Y, Z order each frame.
 */
using UnityEngine;

public class RotateMe : MonoBehaviour {

public float rotationSpeed;

public bool AxisX = true;
public bool AxisY = false;
public bool AxisZ = false;

// Update is called once per frame
void Update () {
	
	if (AxisX){
		transform.Rotate(Vector3.right* Time.deltaTime * rotationSpeed);
	}
	
	if (AxisY){
		transform.Rotate(Vector3.up* Time.deltaTime * rotationSpeed);
	}

	if (AxisZ){
		transform.Rotate(Vector3.forward* Time.deltaTime * rotationSpeed);
	}
}	
}
