// Stand-in for vp_FPSCamera, the first-person camera (outside script): a behaviour the game disables.
using UnityEngine;

public class vp_FPSCamera : MonoBehaviour
{
}
