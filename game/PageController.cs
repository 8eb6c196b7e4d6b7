/*
 * Reacts to rises in the static pages counter. Below 8 it shows the page count for three seconds
 * and adds 10 to SlendermanAi.aggressionLevel; at 8 or more it shows Escape! instead. HideText
 * clears both labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Xsl;


public class PageController : MonoBehaviour
{
	public static int pages;

	private int oldpages;
	
	private bool showText;
	
	public GUIStyle pickText;
	
	private bool escapeText;
	
	public SlendermanAi slender;

	private void Start()
	{
		pages = 0;
		oldpages = 0;
		showText = false;
		escapeText = false;
	}

	private void Update()
	{
		// Comparing against oldpages handles each rise once, so a jump of two pages in one frame
		// still adds only 10 aggression.
		if (pages > oldpages)
		{
			if (pages < 8)
			{
				oldpages = pages;
				showText = true;

				StartCoroutine("HideText");

				SlendermanAi.aggressionLevel += 10;
				
				slender.ChangeProperties();
			}
			else
			{
				oldpages = pages;
				escapeText = true;

				StartCoroutine("HideText");
				
			}
		}
	}

	private void OnGUI()
	{
		if (showText)
		{
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 10, 200f, 20f), "Pages " + pages + "/8", pickText);
		}
		if (escapeText)
		{
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 10, 200f, 20f), "Escape!", pickText);
		}
	}

	private IEnumerator HideText()
	{
		yield return new WaitForSeconds(3f);

		showText = false;

		escapeText = false;
		
	}
}
