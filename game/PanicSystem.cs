using UnityEngine;

/// <summary>
/// The player's panic, raised by the creatures and the pushed props.
/// </summary>
public class PanicSystem : MonoBehaviour {

	public static float panic;
}
