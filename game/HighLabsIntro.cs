/*
 * Shows a centred intro image that fades in, holds for about 7 seconds, then fades out and loads
 * level 9; a left click skips straight to the fade-out.
 */
using UnityEngine;
using System.Collections;

public class HighLabsIntro : MonoBehaviour {
	
	
	float 	zAlpha;
	public Texture intro2d;
	bool 	fadein;
	bool 	fadeout;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1.0f;
		zAlpha = 0;
		fadein = true;
		fadeout = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (zAlpha < 1 && fadein)
		{
		 // The fade changes alpha by 0.01 per frame, not per second, so each fade takes about 100
		 // frames and its length depends on frame rate.
		 zAlpha += 1.0f/100;
		}
		
		if (zAlpha > 0.98f && fadein)
		{
			fadein = false;
			StartCoroutine("Wait");
		}
		
		if (zAlpha > 0 && fadeout)
		{
		 zAlpha -= 1.0f/100;
		}
		
		if (zAlpha < 0.01f && fadeout)
		{
			Application.LoadLevel(9);
		}
		
        if (Input.GetMouseButtonDown(0))
        {
			fadein = false;
			fadeout = true;
		}
	}
	
	
	void OnGUI ()
	{
		Color oldColor = GUI.color;
		GUI.color = new Color(oldColor.r, oldColor.g, oldColor.b, zAlpha);
		GUI.DrawTexture(new Rect(Screen.width / 2 - 512, Screen.height / 2 - 512, 1024, 1024), intro2d, ScaleMode.ScaleToFit, true, 0f);
		GUI.color = oldColor;
		
	}
	
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(7.0f);
		fadeout = true;
	}
}
