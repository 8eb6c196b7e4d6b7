// Stand-in for the GroundFog image effect (outside script): a behaviour the game turns on and off; renders nothing.
using UnityEngine;

public class GroundFog : MonoBehaviour
{
}
