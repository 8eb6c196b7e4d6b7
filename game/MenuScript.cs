/*
 * Runs the main menu as an immediate-mode GUI: bool flags choose which panel OnGUI draws, and
 * button clicks flip those flags. Start begins a coroutine chain that fades in the title, and the
 * buttons and cursor are enabled only after that fade. Starting a game sets gamestarted and writes
 * difficulty and the starting items to PlayerPrefs. It then runs three coroutines side by side:
 * one narrows the camera view, one fades the screen to black, and one loads a scene after eight
 * seconds. The level select and difficulty panels share throughselect, which decides whether a
 * start loads the chosen level or a new story.
 */
using UnityEngine;
using System.Collections;

public class MenuScript : MonoBehaviour 
{
	
	/// <summary>
	/// Set by TitleDelay once the title has faded in. Until then, only the fading title is drawn in
	/// the main panel.
	/// </summary>
	private bool enablemain = false;
	/// <summary>
	/// The main buttons are drawn only while all six panel flags are false, and each Back button
	/// clears its own flag.
	/// </summary>
	private bool optionsmenu = false;
	private bool controlsmenu = false;
    private bool playmenu = false;
	private bool creditsmenu = false;
    private bool selectmenu = false;
    private bool difficultymenu = false;
	
	public GUIStyle controlsStyle;
	public AudioClip menuclick;
	public Texture shadowTitle;
	public Texture optionsTitle;
	public Texture controlsTitle;
	public AudioClip startGame;
	public Texture black;	
	/// <summary>
	/// Set when a game is started. It hides the link, main, controls, options, play and credits
	/// panels while the fade and load run.
	/// </summary>
	private bool gamestarted = false;
	/// <summary>
	/// Both come from this same GameObject in Start. DecreaseFOV narrows this camera.
	/// </summary>
	private Camera maincam;
	private AudioSource audio;
	/// <summary>
	/// Alpha of the full-screen black overlay, raised by FadeBlack. At 0, the menu stays fully
	/// visible.
	/// </summary>
	private float aAlpha = 0;
	/// <summary>
	/// Alpha of the title image, raised by TitleDelay until it reaches 1.
	/// </summary>
	private float titleAlpha = 0;
	public Texture controlsText;
	private SaveGameControl save;
	/// <summary>
	/// Scene index chosen in the level select panel and loaded by SelectLoad.
	/// </summary>
	private int leveltoload;
    public Texture difficultytitle;
    /// <summary>
    /// Public and static, so the value persists after this menu scene is unloaded. Start resets it
    /// to normal.
    /// </summary>
    public static string difficulty;
    /// <summary>
    /// True when the difficulty panel was reached from level select. In that case Regular or
    /// Survivor loads leveltoload instead of a new story, and Back returns to level select.
    /// </summary>
    private bool throughselect = false;
    public Texture FBlogo;
    public Texture TwitterLogo;
    public Texture YouTubeLogo;
    public Texture Website;
    public Texture DPLogo;
    public GUIStyle mystyle;
    /// <summary>
    /// Camera field of view, lowered by DecreaseFOV from 60 down to about 20 once a game starts.
    /// </summary>
    private float fov = 60;
    /// <summary>
    /// Shows the logo link buttons. It is set together with enablemain at the end of the title
    /// fade.
    /// </summary>
    private bool enablemisc = false;
	public Texture2D cursorTexture;
	public CursorMode cursorMode = CursorMode.Auto;
	public Vector2 hotSpot = Vector2.zero;
	// Use this for initialization
	void Start () 
	{
		
		save = GetComponent<SaveGameControl>();
		// The title fade begins only after the 3 second wait in InitialDelay.
		StartCoroutine("InitialDelay");
		enablemain = false;
		maincam = GetComponent<Camera>();
		audio = GetComponent<AudioSource>();
		
		// The cursor stays hidden and locked until TitleDelay releases it at the end of the title
		// fade.
		Screen.showCursor = false;
		Screen.lockCursor = true;
        difficulty = "normal";
        throughselect = false;
		// The custom cursor image is set now but becomes visible only when TitleDelay shows the
		// cursor.
		Cursor.SetCursor(cursorTexture,hotSpot,cursorMode);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		
	}
	
	/// <summary>
	/// Unity can call this several times per frame, once per GUI event, and a button reports a
	/// click on only one of them, so each click changes state once. The flag checks run in order,
	/// so a flag set by an earlier button in the same pass already affects later checks, as when
	/// New Story opens the difficulty panel.
	/// </summary>
	void OnGUI ()
	{
		// The overlay is drawn first, so later controls draw over it. GUI.color carries aAlpha and
		// is then restored so the rest is not faded. The rectangle extends 100 pixels past the
		// screen to cover it fully.
		Color temp = GUI.color;
		GUI.color = new Color(temp.r, temp.g, temp.b, aAlpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width + 100, Screen.height + 100), black, ScaleMode.StretchToFill, true, 0);	
		GUI.color = temp;
        if (gamestarted == false)
        {
            // Each link draws its logo, then places an empty-labelled button in mystyle over the
            // same rectangle, so the logo acts as the click area. A click plays the menu sound and
            // opens a web page in the browser.
            if (enablemisc == true)
            {
                GUI.DrawTexture(new Rect(20, Screen.height - 62, 42, 42), FBlogo, ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(20, Screen.height - 62, 42, 42), string.Empty, mystyle))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    Application.OpenURL("https://www.facebook.com/ExampleHorrorGame");
                }

                GUI.DrawTexture(new Rect(72, Screen.height - 62, 42, 42), TwitterLogo, ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(72, Screen.height - 62, 42, 42), string.Empty, mystyle))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    Application.OpenURL("http://www.twitter.com/ExampleHorrorGame");
                }

                GUI.DrawTexture(new Rect(124, Screen.height - 62, 42, 42), YouTubeLogo, ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(124, Screen.height - 62, 42, 42), string.Empty, mystyle))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    Application.OpenURL("http://www.youtube.com/ExampleDeveloper");
                }

                GUI.DrawTexture(new Rect(176, Screen.height - 62, 74, 42), Website, ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(176, Screen.height - 62, 74, 42), string.Empty, mystyle))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    Application.OpenURL("http://www.game-site.example");
                }
                GUI.DrawTexture(new Rect(Screen.width - 297, Screen.height - 120, 297, 120), DPLogo, ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width - 297, Screen.height - 120, 297, 120), string.Empty, mystyle))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    Application.OpenURL("http://www.studio-site.example");
                }
            }
            if (optionsmenu == false && controlsmenu == false && creditsmenu == false && playmenu == false && selectmenu == false && difficultymenu == false)
            {

                // titleAlpha is applied through GUI.color and restored right after, so the buttons
                // below draw at full opacity.
                Color temp2 = GUI.color;
                GUI.color = new Color(temp2.r, temp2.g, temp2.b, titleAlpha);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 268, Screen.height / 2 - 200, 536, 100), shadowTitle, ScaleMode.ScaleToFit, true, 0);
                GUI.color = temp2;
                if (enablemain == true)
                {


                    // Buttons sit at 40 pixel steps around the screen centre. For example, on a
                    // 1080 pixel tall screen Play is at y 440 and Run Away is at y 600.
                    if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height / 2) - 100), 100, 30), "Play"))
                    {
                        audio.PlayOneShot(menuclick, 1.0F);
                        playmenu = true;

                    }

                    if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height / 2) - 60), 100, 30), "Options"))
                    {
                        audio.PlayOneShot(menuclick, 1.0F);
                        optionsmenu = true;

                    }

                    if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height / 2) - 20), 100, 30), "Controls"))
                    {

                        audio.PlayOneShot(menuclick, 1.0F);
                        controlsmenu = true;

                    }

                    if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height / 2) + 20), 100, 30), "Credits"))
                    {
                        audio.PlayOneShot(menuclick, 1.0F);
                        // Leaves the menu by loading scene index 16.
                        Application.LoadLevel(16);
                    }


                    if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height / 2) + 60), 100, 30), "Run Away"))
                    {
                        audio.PlayOneShot(menuclick, 1.0F);
                        // In a built player this closes the game; in the editor Application.Quit
                        // does nothing.
                        Application.Quit();

                    }
                }
            }



            if (controlsmenu == true)
            {
                GUI.DrawTexture(new Rect(Screen.width / 2 - 208, Screen.height / 2 - 200, 416, 100), controlsTitle, ScaleMode.ScaleToFit, true, 0);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 256, Screen.height / 2 - 256, 512, 512), controlsText, ScaleMode.ScaleToFit, true, 0);
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height + 300) / 2), 100, 30), "Back"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);

                    controlsmenu = false;

                }
            }

            // Each quality button applies a level index from 4 down to 0 at once, and the panel
            // stays open until Back.
            if (optionsmenu == true)
            {
                GUI.DrawTexture(new Rect(Screen.width / 2 - 208, Screen.height / 2 - 200, 416, 100), optionsTitle, ScaleMode.ScaleToFit, true, 0);
                // Rows step 40 pixels. At a height of 1080, Ultra is at y 440 and Back is at y
                // 660.
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height - 200) / 2), 100, 30), "Ultra"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    QualitySettings.SetQualityLevel(4);

                }
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height - 120) / 2), 100, 30), "High"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    QualitySettings.SetQualityLevel(3);
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height - 40) / 2), 100, 30), "Average"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    QualitySettings.SetQualityLevel(2);

                }
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height + 40) / 2), 100, 30), "Low"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    QualitySettings.SetQualityLevel(1);
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height + 120) / 2), 100, 30), "Lowest"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    QualitySettings.SetQualityLevel(0);
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height + 240) / 2), 100, 30), "Back"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);

                    optionsmenu = false;

                }

            }
            if (playmenu == true)
            {
              
                GUI.DrawTexture(new Rect(Screen.width / 2 - 268, Screen.height / 2 - 200, 536, 100), shadowTitle, ScaleMode.ScaleToFit, true, 0);
                // New Story opens the difficulty panel with throughselect still false, so a start
                // from there runs NewGame.
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height - 140) / 2), 100, 30), "New Story"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    difficultymenu = true;
                    playmenu = false;
                    
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height - 60) / 2), 100, 30), "Resume Story"))
                {
                    // Resume skips the difficulty panel and leaves difficulty and the saved item
                    // values as they are. After the 8 second wait, LoadGame hands over to
                    // SaveGameControl.LoadGame.
                    gamestarted = true;
                    // The menu track stops before the two PlayOneShot calls, so the click and
                    // start sounds still play.
                    audio.Stop();
                    audio.PlayOneShot(menuclick, 1.0F);
                    audio.PlayOneShot(startGame, 1.0F);
                    // These three coroutines run side by side, so the fade and zoom animate during
                    // the 8 second wait before loading.
                    StartCoroutine("LoadGame");
                    StartCoroutine("FadeBlack");
                    StartCoroutine("DecreaseFOV");
                }
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height + 20) / 2), 100, 30), "Select Level"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    selectmenu = true;
                    playmenu = false;

                }
				if (GUI.Button (new Rect ((Screen.width / 2) - 50, ((Screen.height + 100) / 2), 100, 30), "Back"))
				{
                    audio.PlayOneShot(menuclick, 1.0F);
					playmenu = false;
				}
            }

			if (creditsmenu == true)
			{
				if (GUI.Button (new Rect ((Screen.width / 2) - 50, ((Screen.height + 20) / 2), 100, 30), "Back"))
				{
					audio.PlayOneShot(menuclick, 1.0F);
					creditsmenu = false;
				}
			}

            
        }


        // The level select and difficulty panels sit outside the gamestarted check. They stay
        // hidden after a start because every start path has already cleared their flags.
        if (selectmenu == true)
        {
            GUI.DrawTexture(new Rect(Screen.width / 2 - 268, Screen.height / 2 - 200, 536, 100), shadowTitle, ScaleMode.ScaleToFit, true, 0);
            // Forest has no unlock check. Choosing it resets the saved batteries and medicine to 0
            // and the battery charge to 100, while the other levels start with one battery and one
            // medicine.
            if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height - 200) / 2), 150, 30), "Forest"))
            {
                
                audio.PlayOneShot(menuclick, 1.0F);
                // Level choices store a scene index here and move on to the difficulty panel with
                // throughselect set.
                leveltoload = 5;
                difficultymenu = true;
                selectmenu = false;

                throughselect = true;
                PlayerPrefs.SetInt("batteriessave", 0);
                PlayerPrefs.SetInt("medicinesave", 0);
                PlayerPrefs.SetFloat("batterysave", 100);
               

            } 

            // Unlock flags are static fields of SaveGameControl compared against 1. Any other
            // value shows a Locked button that only plays the click sound.
            if (SaveGameControl.level2unlocked == 1)
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height - 120) / 2), 150, 30), "Maternity Ward"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    leveltoload = 6;
                    difficultymenu = true;
                    selectmenu = false;
                    throughselect = true;
                    PlayerPrefs.SetInt("batteriessave", 1);
                    PlayerPrefs.SetInt("medicinesave", 1);
                    PlayerPrefs.SetFloat("batterysave", 100);
                    
                }
            }
            else
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height - 120) / 2), 150, 30), "Locked"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                   
                }
            }

            if (SaveGameControl.level3unlocked == 1)
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height - 40) / 2), 150, 30), "Upper Research Labs"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    leveltoload = 8;
                    difficultymenu = true;
                    selectmenu = false;
                    throughselect = true;
                    PlayerPrefs.SetInt("batteriessave", 1);
                    PlayerPrefs.SetInt("medicinesave", 1);
                    PlayerPrefs.SetFloat("batterysave", 100);
                }
            }
            else
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height - 40) / 2), 150, 30), "Locked"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);

                }
            }

            if (SaveGameControl.level4unlocked == 1)
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height + 40) / 2), 150, 30), "Lower Research Labs"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    leveltoload = 10;
                    difficultymenu = true;
                    selectmenu = false;
                    throughselect = true;
                    PlayerPrefs.SetInt("batteriessave", 1);
                    PlayerPrefs.SetInt("medicinesave", 1);
                    PlayerPrefs.SetFloat("batterysave", 100);
                    
                }
            }
            else
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height + 40) / 2), 150, 30), "Locked"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);

                }
            }

            if (SaveGameControl.level5unlocked == 1)
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height + 120) / 2), 150, 30), "Sewers"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);
                    leveltoload = 13;
                    difficultymenu = true;
                    selectmenu = false;
                    throughselect = true;
                    PlayerPrefs.SetInt("batteriessave", 1);
                    PlayerPrefs.SetInt("medicinesave", 1);
                    PlayerPrefs.SetFloat("batterysave", 100);
                }
            }
            else
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height + 120) / 2), 150, 30), "Locked"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);

                }
            }

            // Clearing throughselect here means a later New Story starts a fresh game rather than
            // the level picked before.
            if (GUI.Button(new Rect((Screen.width / 2) - 75, ((Screen.height + 200) / 2), 150, 30), "Back"))
            {
                selectmenu = false;
                audio.PlayOneShot(menuclick, 1.0F);
                throughselect = false;
                playmenu = true;
            }
        }

        if (difficultymenu == true)
        {
            // Regular has no unlock check, while Survivor is offered only when
            // SaveGameControl.gamecompleted is 1.
            GUI.DrawTexture(new Rect(Screen.width / 2 - 268, Screen.height / 2 - 200, 536, 100), difficultytitle, ScaleMode.ScaleToFit, true, 0);
            // Regular stores normal in difficulty and 0 under survivor. throughselect then decides
            // the route: SelectLoad loads leveltoload, or NewGame resets the item saves and loads
            // scene index 2.
            if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height - 140) / 2), 100, 30), "Regular"))
            {
                difficulty = "normal";
                difficultymenu = false;
              
                PlayerPrefs.SetInt("survivor", 0);
                if (throughselect == true)
                {
                    gamestarted = true;
                    audio.Stop();
                    audio.PlayOneShot(menuclick, 1.0F);
                    PlayerPrefs.SetInt("survivor", 0);
                    difficulty = "normal";
                    audio.PlayOneShot(startGame, 1.0F);
                    StartCoroutine("DecreaseFOV");
                    StartCoroutine("FadeBlack");
                    StartCoroutine("SelectLoad");
                }
                else
                {
                    difficultymenu = false;
                    gamestarted = true;
                    audio.Stop();
                    audio.PlayOneShot(menuclick, 1.0F);
                    audio.PlayOneShot(startGame, 1.0F);
                    // A new story starts with the battery charge at 100, no batteries and no medicine.
                    PlayerPrefs.SetFloat("batterysave", 100);
                    PlayerPrefs.SetInt("medicinesave", 0);
                    PlayerPrefs.SetInt("batteriessave", 0);
                    StartCoroutine("DecreaseFOV");
                    StartCoroutine("FadeBlack");
                    StartCoroutine("NewGame");
                }
            }

            if (SaveGameControl.gamecompleted == 1)
            {
                // Same two routes as Regular, but with difficulty survivor and the survivor
                // preference set to 1.
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height - 60) / 2), 100, 30), "Survivor"))
                {
                    difficultymenu = false;
                  difficulty = "survivor";
                    PlayerPrefs.SetInt("survivor", 1);
                    if (throughselect == true)
                    {
                        gamestarted = true;
                        audio.Stop();
                        audio.PlayOneShot(menuclick, 1.0F);
                        PlayerPrefs.SetInt("survivor", 1);
                        audio.PlayOneShot(startGame, 1.0F);
                        difficulty = "survivor";
                        StartCoroutine("DecreaseFOV");
                        StartCoroutine("FadeBlack");
                        StartCoroutine("SelectLoad");
                    }
                    else
                    {
                        difficultymenu = false;
                        gamestarted = true;
                        PlayerPrefs.SetInt("survivor", 1);
                        audio.Stop();
                        audio.PlayOneShot(menuclick, 1.0F);
                        audio.PlayOneShot(startGame, 1.0F);
                        PlayerPrefs.SetFloat("batterysave", 100);
                        PlayerPrefs.SetInt("medicinesave", 0);
                        PlayerPrefs.SetInt("batteriessave", 0);
                        StartCoroutine("DecreaseFOV");
                        StartCoroutine("FadeBlack");
                        StartCoroutine("NewGame");
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height - 60) / 2), 100, 30), "Locked"))
                {
                    audio.PlayOneShot(menuclick, 1.0F);

                }
            }

            // Back returns to whichever panel led here, chosen by throughselect.
            if (GUI.Button(new Rect((Screen.width / 2) - 50, ((Screen.height + 20) / 2), 100, 30), "Back"))
            {
                if (throughselect == false)
                {
                    difficultymenu = false;
                    playmenu = true;
                    audio.PlayOneShot(menuclick, 1.0F);

                }
                else
                {
                    difficultymenu = false;
                    selectmenu = true;
                    audio.PlayOneShot(menuclick, 1.0F);
                }
            }
        }
	}

    /// <summary>
    /// Waits 8 seconds, matching the fade and zoom, then loads scene index 2. The cursor is hidden
    /// again because TitleDelay had released it.
    /// </summary>
    IEnumerator NewGame()
      {
          Screen.showCursor = false;
          Screen.lockCursor = true;
          
          yield return new WaitForSeconds(8);
          Application.LoadLevel(2);
      }

    /// <summary>
    /// Same as NewGame, but loads the scene index that the level select panel stored in
    /// leveltoload.
    /// </summary>
    IEnumerator SelectLoad()
    {
        Screen.showCursor = false;
        Screen.lockCursor = true;
        yield return new WaitForSeconds(8);
        Application.LoadLevel(leveltoload);
    }

	/// <summary>
	/// After the same 8 second wait, SaveGameControl.LoadGame decides what to load.
	/// </summary>
	IEnumerator LoadGame()
	{
		Screen.showCursor = false;
		Screen.lockCursor = true;
		yield return new WaitForSeconds(8);
		save.LoadGame ();
	}

	/// <summary>
	/// Each run lowers fov by 0.08, waits 0.01 seconds, and starts a new copy of itself until fov
	/// drops to 20 or below. Going from 60 takes about 500 steps, roughly one per frame when frames
	/// last longer than 0.01 seconds.
	/// </summary>
	IEnumerator DecreaseFOV()
	{
		if (fov > 20)
		{
			fov -= 0.08f;
			maincam.fieldOfView = fov;
			yield return new WaitForSeconds(0.01f);
			StartCoroutine("DecreaseFOV");
		}
		
	}
	
	/// <summary>
	/// Uses the same self-restarting steps as DecreaseFOV, adding 0.25 times the frame time on each
	/// run. At about one step per frame, aAlpha goes from 0 to 1 in about 4 seconds, inside the 8
	/// second load wait.
	/// </summary>
	IEnumerator FadeBlack()
	{
		if (aAlpha < 1f)
		{
			aAlpha += 0.25f * Time.deltaTime;
			yield return new WaitForSeconds(0.01f);
			StartCoroutine("FadeBlack");
		}
	}
	
	/// <summary>
	/// Holds the title hidden for 3 seconds after the menu loads.
	/// </summary>
	IEnumerator InitialDelay()
	{
		
		yield return new WaitForSeconds(3);
		StartCoroutine ("TitleDelay");
	}
	
	/// <summary>
	/// Adds 0.5 times the frame time on each step, so at about one step per frame the title reaches
	/// full alpha in about 2 seconds.
	/// </summary>
	IEnumerator TitleDelay()
	{
		
		if (titleAlpha < 1f)
		{
			titleAlpha += 0.5f * Time.deltaTime;
			
			yield return new WaitForSeconds(0.01f);
			StartCoroutine ("TitleDelay");
		}
		else
		{
			// Once the title is fully shown, waits a further 0.25 seconds, then frees and shows
			// the cursor and enables the main and link buttons.
			yield return new WaitForSeconds (0.25f);
			Screen.showCursor = true;
			Screen.lockCursor = false;
			enablemain = true;
            enablemisc = true;
		}
	}
}
