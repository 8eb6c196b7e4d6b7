/*
 * Shows a 1024-pixel intro image centred on screen. It fades in over about 4 s, holds for 3 s,
 * then fades out and loads scene 7. A left click skips straight to the fade-out.
 */
using UnityEngine;
using System.Collections;

public class MaternityWardIntro : MonoBehaviour {
	
	float zAlpha;
	public Texture intro2d;
	bool fadein;
	bool fadeout;
	bool skipped;
	
	void Start () {
		// The fades below scale by Time.deltaTime, so they would stall if timeScale were 0.
		Time.timeScale=1;
		zAlpha = 0;
		fadein=true;
		fadeout=false;
	}
	
	void Update () {
		if (zAlpha<1 && fadein) {
			zAlpha+=0.25f*Time.deltaTime;
		}
		if (zAlpha>0.99f && fadein) {
			fadein=false;
			StartCoroutine("Wait");
		}
		
		if (zAlpha>0 && fadeout) {
			zAlpha-=0.25f*Time.deltaTime;
		}
		if (zAlpha<0.01f && fadeout) {
			Application.LoadLevel(7);
		}
		if (Input.GetMouseButtonDown(0)){
			fadein=false;
			fadeout=true;}
	}
	
	
	void OnGUI () {
		Color GuiColor = GUI.color;
		GUI.color = new Color(GuiColor.r, GuiColor.g, GuiColor.b, zAlpha);
		GUI.DrawTexture (new Rect (Screen.width/2-512,Screen.height/2-512,1024,1024), intro2d, ScaleMode.ScaleToFit, true);
		GUI.color = GuiColor;
	}
	
	IEnumerator Wait () {
		yield return new WaitForSeconds(3);
		fadeout=true;
	}
	
}
