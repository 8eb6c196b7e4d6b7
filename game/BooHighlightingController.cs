using UnityEngine;

[System.Serializable]
public class BooHighlightingController : MonoBehaviour
{
	private HighlightableObject ho;
	private bool constantlyHighlighted;

	public void Awake() {
		// Adds a new HighlightableObject that all key handling drives.
		ho = gameObject.AddComponent<HighlightableObject>();
	}

	// Update is called once per frame
	public void Update() {
		//press 'tab' (fading) or 'q' (immediate) to toggle constant highlighting of the object
		if (Input.GetKeyDown(KeyCode.Tab)) {
			// Tab and Q flip the same flag, so either key can undo the other's state.
			constantlyHighlighted = !constantlyHighlighted;
			if (constantlyHighlighted) {
				ho.ConstantOn(Color.yellow);
			} else {
				ho.ConstantOff();
			}
		} else if (Input.GetKeyDown(KeyCode.Q)) {
			constantlyHighlighted = !constantlyHighlighted;
			if (constantlyHighlighted) {
				ho.ConstantOnImmediate(Color.yellow);
			} else {
				ho.ConstantOffImmediate();
			}
		}

		//press 'z' to turn all highlighting off
		if (Input.GetKeyDown(KeyCode.Z)) {
			// Reset the flag too, so the next Tab or Q press turns highlighting back on.
			constantlyHighlighted = false;
			ho.Off();
		}
	}
}
