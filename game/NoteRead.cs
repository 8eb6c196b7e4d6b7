/*
 * Lets the player open a note by clicking or pressing E while looking at an object tagged Note
 * within 4 units, then draws a full-screen texture chosen by the static notenumber until the note
 * is closed. A note closes on Return, E, click or Escape, or when the player walks more than 8
 * units from it. Each open or close plays a clip and starts NoteDelay, which blocks further
 * toggles for one second through pickupEnable.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Opens and closes posted notes
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class NoteRead : MonoBehaviour
{
    public AudioClip notePickup;
    public AudioClip notePutDown;
    private bool showNoteText;
    public Texture Note1;
    public Texture Note2;
    public Texture Note3;
    public Texture Note4;
    public Texture Note5;
    public Texture SewerInstruct;
    private GameObject currentnote;
    private float distance;
    private bool pickupEnable= true;
    public static int notenumber;

	private void Start()
	{
		// Level index 14 starts with notenumber 5, which OnGUI draws as the SewerInstruct texture.
		if(Application.loadedLevel == 14)
		{
			notenumber = 5;
		}
	}
	
    private void Update()
    {      
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
        {
            // The ray goes through the centre of the screen, so the note must be in the middle of
            // the view.
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
            RaycastHit hit;

            if (Physics.Raycast(ray,out hit, 4))
            {
                if (hit.collider.gameObject.tag == "Note" && pickupEnable == true && !showNoteText)
                {
                    audio.PlayOneShot(notePickup, 1);
                    pickupEnable = false;
                    showNoteText = true;
                    currentnote = hit.collider.gameObject;
                    StartCoroutine("NoteDelay");
                }
            }
        }

        // Walking more than 8 units from the note closes it; distance is refreshed only while
        // currentnote is set, so the value is cleared here along with the note.
        if (showNoteText && distance > 8 && currentnote != null)
        {
            currentnote = null;
            distance = 0;
            pickupEnable = false;
            showNoteText = false;
            audio.PlayOneShot(notePutDown, 1);
            StartCoroutine("NoteDelay");
        }

        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
        {
            // pickupEnable is false in the frame a note opens, and E or a click also matches this
            // check, so the opening press cannot close it at once; closing works only after
            // NoteDelay sets pickupEnable again.
            if (showNoteText == true && pickupEnable == true)
            {
                currentnote = null;
                pickupEnable = false;
                showNoteText = false;
                audio.PlayOneShot(notePutDown, 1);
                StartCoroutine("NoteDelay");
            }
        }
        
        if (currentnote != null)
        {
            distance = Vector3.Distance(currentnote.transform.position, transform.position);

        }
    }

    private IEnumerator NoteDelay()
    {
        yield return new WaitForSeconds(1f);
        pickupEnable = true;
    }

    private void OnGUI()
    {
        if (showNoteText == true)
        {
            // notenumber is static, so every NoteRead shares it, and values outside 1 to 5 draw
            // nothing. Notes 2, 4 and 5 also set ObjectiveScript.objective on every GUI pass while
            // open. The rectangle is 587 by 785 pixels, offset by half those sizes to centre it on
            // screen.
            if(notenumber == 1)
            {
                GUI.DrawTexture(new Rect(Screen.width/2-293.5f,Screen.height/2-392.5f,587,785), Note1, ScaleMode.ScaleToFit, true, 1);
            }
            if(notenumber == 2)
            {
                ObjectiveScript.objective = 3;
                GUI.DrawTexture(new Rect(Screen.width/2-293.5f,Screen.height/2-392.5f,587,785), Note2, ScaleMode.ScaleToFit, true, 1);    
            }
            if(notenumber == 3)
            {
                GUI.DrawTexture(new Rect(Screen.width/2-293.5f,Screen.height/2-392.5f,587,785), Note3, ScaleMode.ScaleToFit, true, 1);
            }
            if(notenumber == 4)
            {
                ObjectiveScript.objective = 5;
                GUI.DrawTexture(new Rect(Screen.width/2-293.5f,Screen.height/2-392.5f,587,785), Note4, ScaleMode.ScaleToFit, true, 1);
            }
			if(notenumber == 5)
            {
                ObjectiveScript.objective = 10;
                GUI.DrawTexture(new Rect(Screen.width/2-293.5f,Screen.height/2-392.5f,587,785), SewerInstruct, ScaleMode.ScaleToFit, true, 1);
            }
        }
    }
}
