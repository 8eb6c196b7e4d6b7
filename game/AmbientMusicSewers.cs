using UnityEngine;

/// <summary>
/// The sewers' music choice, reset by the death screen's Restart.
/// </summary>
public class AmbientMusicSewers : MonoBehaviour {

	public static int currentmusic5 = 1;
}
