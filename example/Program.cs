// Plays the host's part for the main menu (level 1): builds the menu's camera object as its scene holds it, runs
// the engine stand-in's player loop, prints what the menu draws, and clicks the buttons named on the command line.
// All that happens is MenuScript's and SaveGameControl's own work.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Host.Reset();
		Application.LoadLevel(1);
		GameObject menu = new GameObject("Main Camera") { tag = "MainCamera" };
		menu.SetActive(false);
		menu.AddComponent<Camera>();
		menu.AddComponent<AudioSource>();
		menu.AddComponent<SaveGameControl>();
		MenuScript script = menu.AddComponent<MenuScript>();
		script.menuclick = new AudioClip("menuclick");
		script.startGame = new AudioClip("startGame");
		foreach (string field in new[] { "shadowTitle", "optionsTitle", "controlsTitle", "black", "controlsText", "difficultytitle", "FBlogo", "TwitterLogo", "YouTubeLogo", "Website", "DPLogo" })
		{
			typeof(MenuScript).GetField(field).SetValue(script, new Texture(field));
		}
		script.cursorTexture = new Texture2D("cursor");
		menu.SetActive(true);

		Queue<string> toClick = new Queue<string>(args);
		string shown = "";
		int urls = 0, level = Application.loadedLevel;
		float lastClick = 0;
		bool clicked = false;
		while (true)
		{
			Host.Frame();
			for (; urls < Application.openedURLs.Count; urls++) Console.WriteLine(Time.time.ToString("F2") + " s, opens " + Application.openedURLs[urls]);
			if (Application.loadedLevel != level)
			{
				level = Application.loadedLevel;
				Console.WriteLine(Time.time.ToString("F2") + " s, loads level " + level);
			}
			if (Application.quitCalled)
			{
				Console.WriteLine(Time.time.ToString("F2") + " s, quits");
				return 0;
			}
			// The pass that takes a click still draws the screen it left; the next pass shows the new one.
			if (clicked)
			{
				clicked = false;
				continue;
			}
			string now = string.Join("\n", GUI.drawn.Where(d => d.kind != "Texture").Select(d => "  " + d.kind + " \"" + d.text + "\" at (" + d.rect.x + ", " + d.rect.y + ")"));
			if (now != shown)
			{
				shown = now;
				Console.WriteLine(Time.time.ToString("F2") + " s, the menu shows:\n" + (now == "" ? "  nothing but the fade" : now));
			}
			if (toClick.Count > 0)
			{
				GUIDrawn button = GUI.drawn.FirstOrDefault(d => d.kind == "Button" && d.text == toClick.Peek());
				if (button != null)
				{
					Console.WriteLine(Time.time.ToString("F2") + " s, clicks \"" + toClick.Dequeue() + "\"");
					Host.ClickAt(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
					lastClick = Time.time;
					clicked = true;
				}
				else if (Time.time > lastClick + 30)
				{
					Console.WriteLine("\"" + toClick.Peek() + "\" did not show");
					return 1;
				}
			}
			// Ends a few seconds after the last click, or once a level loads after it.
			else if (Time.time > lastClick + 10 || (level != 1 && Time.time > lastClick) || (lastClick == 0 && shown.Contains("Play") && Time.time > 8))
			{
				return 0;
			}
		}
	}
}
