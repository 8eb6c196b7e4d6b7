/*
 * Shows the death screen. After a 2 second delay, FadeTitle raises the title texture's alpha step
 * by step, then Restart and Quit buttons appear with the cursor freed. Restart resets player
 * health and the music indices through statics, hides this screen with showblack and reloads the
 * save. Quit loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class DeathText : MonoBehaviour {
	public Texture deathText;
	public GUIStyle myGUI;
	public Texture black;
	private float aAlpha;
	private bool showButtons;
	private SaveGameControl save;
	private bool showblack;

	// Use this for initialization
	void Start () {
		save = GetComponent<SaveGameControl>();
		StartCoroutine("ShowDelay");
		showblack = false;
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnGUI(){
		if(showblack == false){
			Color temp = GUI.color;
			GUI.color = new Color(temp.r, temp.g, temp.b, aAlpha);
			GUI.DrawTexture(new Rect(Screen.width/2-268,Screen.height/2-100,536,100),deathText, ScaleMode.ScaleToFit, true, 0.0f);
			GUI.color = temp;
			if(showButtons){
			Screen.showCursor = true;
			Screen.lockCursor = false;
				if(GUI.Button (new Rect (Screen.width/2-50, Screen.height/2,100,30), "Restart")){
				HealthSystem.playerHealth = 100;
				HealthSystem.playerDead = false;
				showblack = true;
				AmbientMusic.currentmusic = 1;
				AmbientMusic3B.currentmusic3b = 1;
				AmbientMusicSewers.currentmusic5 = 1;
				AmbientMusicLowLabs.currentmusiclow = 1;
				Screen.showCursor = false;
				save.LoadGame();
				}
				if(GUI.Button (new Rect (Screen.width/2-50, Screen.height/2+40,100,30), "Quit")){
				Application.LoadLevel(1);
				}
			}
		}
	}
	
	
	IEnumerator ShowDelay(){
		yield return new WaitForSeconds(2.0f);
		StartCoroutine("FadeTitle");
	}

	IEnumerator FadeTitle(){
		if(aAlpha < 1){
		// The 0.01 s wait ends after one frame, so alpha rises about 0.5 per second. At 60 fps
		// each step adds roughly 0.008, and full opacity takes about 2 seconds.
		aAlpha += 0.5f * Time.deltaTime;
		yield return new WaitForSeconds(0.01f);
		StartCoroutine("FadeTitle");
		} else {
		showButtons = true;
		}
	}
}
