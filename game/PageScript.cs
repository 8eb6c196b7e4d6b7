using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

// The control script for pages
public class PageScript : MonoBehaviour
{
  // Use this for initialization
  void Start()
  {}

  // Update is called once per frame
  void Update()
  {
    // Only the nearest hit within 4 units counts, so anything in front blocks pickup. The collider
    // goes off so the ray can't count this page twice while the 1.5-second wait lets its own sound
    // finish.
    RaycastHit hit;

    // If the user interacts, and the page was hit by a raycast that was cast from the screen's center
    if ((Input.GetMouseButtonDown(0) ||
        Input.GetKeyDown("e")) &&
        Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0.0f)), out hit, 4.0f) &&
        hit.collider.gameObject == gameObject)
    {
      // Play the pageflip sound
      audio.Play();

      // Unrender the page mesh
      renderer.enabled = false;
      // Change the tag to NullTag
      gameObject.tag = "NullTag";

      // Count the page
      PageController.pages++;

      // Turn off the collider
      GetComponent<BoxCollider>().enabled = false;

      // Destroy the page
      StartCoroutine("DestroyPage");
    }
  }

  // The subroutine which destroys the page after a period of time
  IEnumerator DestroyPage()
  {
    // Wait 1.5 seconds
    yield return new WaitForSeconds(1.5f);
    // Destroy the page
    UnityEngine.Object.Destroy(gameObject);
  }
}
