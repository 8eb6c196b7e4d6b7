/*
 * Fades a full-screen black texture out when the scene starts. After Win is called, it fades the
 * texture back in and loads scene 8 one second later.
 */
using UnityEngine;
using System.Collections;

public class MatWinZone : MonoBehaviour {
	
	bool iwin;
	float zAlpha;
	public Texture black;
	bool startGame;
	bool once;
	
	// Use this for initialization
	void Start () {
		startGame=true;
		iwin=false;
		zAlpha=1;
		once=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (startGame && zAlpha>0){
			// The steps are per frame, not per second, so each roughly 100-step fade takes longer
			// at low frame rates.
			zAlpha-=0.01f;
		}
		if (zAlpha<0.01f){
			startGame=false;
		}
		if (iwin && zAlpha<1){
			zAlpha+=0.01f;
		}
		if(zAlpha>0.99f && !once){
			once=true;
			StartCoroutine("WinLevel");
		}
	}
	
	void OnGUI () {
		if (startGame || iwin) {
			Color GuiColor = GUI.color;
			GUI.color = new Color(GuiColor.r, GuiColor.g, GuiColor.b, zAlpha);
			GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height), black, ScaleMode.StretchToFill, true);
			GUI.color = GuiColor;
		}
	}
	
	IEnumerator WinLevel() {
		yield return new WaitForSeconds(1);
		Application.LoadLevel(8);
	}
	
	public void Win () {
		iwin=true;
	}
}
