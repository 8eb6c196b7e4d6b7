/*
 * Once the player first comes within 15 units, pushes this object's rigidbody once with a random
 * horizontal force and raises the shared panic value; every collision plays the hit clip.
 */
using UnityEngine;

/// <summary>
/// Applies random forces on objects scattered around the environemnt.
/// </summary>
public class ApplyForce : MonoBehaviour
{
    bool active;
    float distance;
    public GameObject player;
    float randx;
    float randz;
    public AudioClip hit;

    void Start()
    {
        active = false;
    }

    void Update()
    {
        distance = Vector3.Distance(player.transform.position, transform.position);

        if (distance < 15 && active == false)
        {
            active = true;
            // Integer Random.Range excludes the maximum, so each horizontal component is 50 to
            // 249.
            randx = UnityEngine.Random.Range(50, 250);
            randz = UnityEngine.Random.Range(50, 250);
            rigidbody.AddForce(randx, 50, randz);
            PanicSystem.panic += 4;   
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        audio.PlayOneShot(hit, 1);
    }
}
