// Stand-in for the NoiseAndGrain image effect (outside script): holds what the game sets; renders nothing.
using UnityEngine;

public class NoiseAndGrain : MonoBehaviour
{
	public float blackIntensity;
	public float whiteIntensity;
}
