// Stand-in for the BleedBehavior blood screen effect (outside script): holds the amount the game sets; renders nothing.
using UnityEngine;

public class BleedBehavior : MonoBehaviour
{
	public static float minBloodAmount;
}
