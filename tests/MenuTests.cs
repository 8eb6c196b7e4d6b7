/*
 * Drives the main menu, level saves, death screen, credits and level intros through GUI.drawn and
 * simulated clicks. Menu builds the menu scene and waits until its buttons are up, and Press finds
 * a drawn button by its text and clicks its centre, so tests walk the same screens a player does.
 * Assertions read loaded level numbers, PlayerPrefs keys, quality settings and statics. Several
 * tests seed PlayerPrefs first, because the menu and SaveGameControl read them to decide which
 * buttons are unlocked and what supplies a level starts with.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>The menu scene (level 1): MenuScript, SaveGameControl, Camera and AudioSource on the MainCamera.</summary>
	static Camera Menu(float wait = 5.5f, params string[] prefs)
	{
		// Level 1 is loaded and the prefs are written before the scripts are added, so the scripts
		// see the menu level and the unlock keys from the start.
		Application.LoadLevel(1);
		foreach (string pref in prefs) PlayerPrefs.SetInt(pref, 1);
		Camera cam = MainCamera();
		cam.gameObject.AddComponent<AudioSource>();
		cam.gameObject.AddComponent<SaveGameControl>();
		MenuScript menu = cam.gameObject.AddComponent<MenuScript>();
		menu.shadowTitle = new Texture("title");
		menu.black = new Texture("black");
		// The default 5.5 s is past the title fade, by which time the first test finds all the
		// main buttons drawn.
		Host.Run(wait);
		return cam;
	}

	/// <summary>Clicks the centre of the nth button drawn with this text, then lets the next screen draw.</summary>
	static void Press(string text, int nth = 0)
	{
		Rect r = GUI.drawn.Where(d => d.kind == "Button" && d.text == text).ElementAt(nth).rect;
		Host.ClickAt(r.x + r.width / 2, r.y + r.height / 2);
		Host.Run(0.04f);
	}

	static int Buttons(string text) { return GUI.drawn.Count(d => d.kind == "Button" && d.text == text); }

	/// <summary>
	/// First throws when the texture is not drawn at all, so a result of zero means it is drawn
	/// fully transparent.
	/// </summary>
	static float Alpha(string texture) { return GUI.drawn.First(d => d.texture != null && d.texture.name == texture).alpha; }

	[Fact]
	public void MenuFadesTheTitleInAfterThreeSecondsThenShowsItsButtons()
	{
		// At 2.9 s the title is drawn fully transparent, at 4 s it is partly faded in, and buttons
		// appear only by 5.5 s.
		Menu(2.9f);
		Assert.Equal(0, GUI.drawn.Count(d => d.kind == "Button"));
		Assert.Equal(0, Alpha("title"));
		Assert.False(Screen.showCursor);
		Host.Run(1.1f);
		Assert.InRange(Alpha("title"), 0.1f, 0.9f);
		Assert.Equal(0, GUI.drawn.Count(d => d.kind == "Button"));
		Host.Run(1.5f);
		Assert.True(new[] { "Play", "Options", "Controls", "Credits", "Run Away" }.All(b => Buttons(b) == 1));
		Assert.Equal(5, Buttons(""));
		Assert.True(Screen.showCursor);
	}

	[Theory]
	[InlineData("Play", "New Story")]
	[InlineData("Options", "Ultra")]
	[InlineData("Controls", "Back")]
	public void EachMenuScreenReturnsToTheMainMenuOnBack(string button, string shown)
	{
		Menu();
		Press(button);
		Assert.True(Shows(shown));
		Assert.False(Shows("Play"));
		Press("Back");
		Assert.True(Shows("Play"));
	}

	[Fact]
	public void LogosOpenTheirAddressesCreditsLoadsTheCreditsAndRunAwayQuits()
	{
		Menu();
		for (int i = 0; i < 5; i++) Press("", i);
		Assert.Equal(5, Application.openedURLs.Distinct().Count());
		Press("Credits");
		Assert.Equal(16, Application.loadedLevel);
		Assert.False(Application.quitCalled);
		Press("Run Away");
		Assert.True(Application.quitCalled);
	}

	[Theory]
	[InlineData("Ultra", 4)]
	[InlineData("High", 3)]
	[InlineData("Average", 2)]
	[InlineData("Low", 1)]
	[InlineData("Lowest", 0)]
	public void QualityButtonsSetTheLevelAndTheDisableScriptsFollowIt(string button, int level)
	{
		// The quality starts at the opposite end of the range so that each press changes the
		// level: 4 for Low and Lowest, 0 for the others.
		QualitySettings.SetQualityLevel(level < 2 ? 4 : 0);
		new GameObject("pause").AddComponent<PauseScript>();
		Camera cam = new GameObject("cam").AddComponent<Camera>();
		cam.gameObject.AddComponent<DisableCamLow>();
		GroundFog fog = cam.gameObject.AddComponent<GroundFog>();
		cam.gameObject.AddComponent<DisableFog>();
		Light veryLow = new GameObject("light").AddComponent<Light>();
		veryLow.gameObject.AddComponent<DisableLightVeryLow>();
		Light low = new GameObject("light").AddComponent<Light>();
		low.gameObject.AddComponent<DisableLightLow>();
		Menu();
		Press("Options");
		Press(button);
		Assert.Equal(level, QualitySettings.GetQualityLevel());
		Assert.Equal(level, PauseScript.qualityLevel);
		// Level 0 turns the camera and the very-low light off. Level 1 keeps them on but turns the
		// fog and the low light off. Level 2 and up keeps everything on.
		Assert.Equal(level >= 1, cam.enabled);
		Assert.Equal(level >= 1, veryLow.enabled);
		Assert.Equal(level >= 2, fog.enabled);
		Assert.Equal(level >= 2, low.enabled);
	}

	[Fact]
	public void NewStoryFadesToBlackAndStartsLevelTwoWithAFullLantern()
	{
		PlayerPrefs.SetInt("batteriessave", 3);
		PlayerPrefs.SetInt("medicinesave", 3);
		PlayerPrefs.SetInt("survivor", 1);
		Camera cam = Menu();
		Press("Play");
		Press("New Story");
		Press("Regular");
		// 2 s after Regular the black overlay is half opaque and the camera has zoomed to a 45–55
		// field of view. Level 2 loads between 7.8 and 8.0 s.
		Host.Run(2);
		Assert.InRange(Alpha("black"), 0.4f, 0.6f);
		Assert.InRange(cam.fieldOfView, 45, 55);
		Host.Run(5.8f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);

		// A SaveGameControl created now reads back the saves that New Story wrote. These replaced
		// the seeded 3, 3 and survivor flag with no batteries or medicine, a full lantern and
		// normal difficulty.
		LanterenLight.battery = 0;
		LanterenLight.batteries = LanterenLight.medicine = 5;
		new GameObject("save").AddComponent<SaveGameControl>();
		Assert.Equal(100, LanterenLight.battery);
		Assert.Equal(0, LanterenLight.batteries);
		Assert.Equal(0, LanterenLight.medicine);
		Assert.Equal("normal", MenuScript.difficulty);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SurvivorIsLockedUntilTheGameIsCompleted(bool completed)
	{
		Menu(5.5f, completed ? "gamecompleted" : "none");
		Press("Play");
		Press("New Story");
		Assert.Equal(!completed, Shows("Locked"));
		// Pressing Locked does nothing: the menu stays, the difficulty stays normal, and no
		// survivor or battery save is written.
		Press(completed ? "Survivor" : "Locked");
		Host.Run(8);
		Assert.Equal(completed ? 2 : 1, Application.loadedLevel);
		Assert.Equal(completed ? "survivor" : "normal", MenuScript.difficulty);
		Assert.Equal(completed ? 1 : 0, PlayerPrefs.GetInt("survivor", 0));
		Assert.Equal(completed ? 100 : 0, PlayerPrefs.GetFloat("batterysave", 0));
	}

	[Fact]
	public void SelectLevelOffersOnlyTheForestUntilLevelsAreUnlocked()
	{
		Menu();
		Press("Play");
		Press("Select Level");
		Assert.True(Shows("Forest"));
		Assert.Equal(4, Buttons("Locked"));
		for (int i = 0; i < 4; i++) Press("Locked", i);
		Assert.False(Shows("Regular"));
		Assert.True(Shows("Forest"));
	}

	[Theory]
	[InlineData("Forest", "none", 5, 0)]
	[InlineData("Maternity Ward", "level2unlocked", 6, 1)]
	[InlineData("Upper Research Labs", "level3unlocked", 8, 1)]
	[InlineData("Lower Research Labs", "level4unlocked", 10, 1)]
	[InlineData("Sewers", "level5unlocked", 13, 1)]
	public void AnUnlockedLevelAndADifficultyLoadThatLevelWithItsSupplies(string button, string unlock, int level, int supplies)
	{
		Menu(5.5f, unlock);
		Press("Play");
		Press("Select Level");
		// Each unlock key frees one more button, leaving 3 Locked buttons instead of the Forest's
		// 4.
		Assert.Equal(level == 5 ? 4 : 3, Buttons("Locked"));
		Press(button);
		Press("Regular");
		Host.Run(7.9f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(level, Application.loadedLevel);
		// The default of 9 proves each key was written. The Forest starts with 0 batteries and
		// medicine, later levels with 1, and all with a full lantern.
		Assert.Equal(supplies, PlayerPrefs.GetInt("batteriessave", 9));
		Assert.Equal(supplies, PlayerPrefs.GetInt("medicinesave", 9));
		Assert.Equal(100, PlayerPrefs.GetFloat("batterysave", 0));
	}

	[Theory]
	[InlineData(true, "Forest")]
	[InlineData(false, "New Story")]
	public void BackFromTheDifficultyScreenReturnsToWhereItCameFrom(bool throughSelect, string shown)
	{
		Menu();
		Press("Play");
		if (throughSelect)
		{
			Press("Select Level");
			Press("Forest");
		}
		else Press("New Story");
		Press("Back");
		Assert.True(Shows(shown));
		Assert.False(Shows("Regular"));
		Press("Back");
		// A second Back goes from the level list to the Play screen, but from the Play screen it
		// goes to the main menu, where New Story is hidden.
		Assert.Equal(throughSelect, Shows("New Story"));
	}

	[Fact]
	public void AGameLevelRecordsItselfUnlocksItsButtonAndTakesOverTheSaves()
	{
		PlayerPrefs.SetInt("batteriessave", 2);
		PlayerPrefs.SetInt("medicinesave", 3);
		PlayerPrefs.SetFloat("batterysave", 55);
		PlayerPrefs.SetInt("survivor", 1);
		Application.LoadLevel(8);
		new GameObject("save").AddComponent<SaveGameControl>();
		// Loading level 8 records it and sets level3unlocked but not level4unlocked. It then
		// copies the saved supplies and survivor flag into the statics.
		Assert.Equal(8, PlayerPrefs.GetInt("savedlevel", 0));
		Assert.Equal(1, SaveGameControl.level3unlocked);
		Assert.Equal(0, SaveGameControl.level4unlocked);
		Assert.Equal(new object[] { 2, 3, 55f }, new object[] { LanterenLight.batteries, LanterenLight.medicine, LanterenLight.battery });
		Assert.Equal("survivor", MenuScript.difficulty);

		Application.LoadLevel(3);
		new GameObject("save").AddComponent<SaveGameControl>();
		Assert.Equal(8, PlayerPrefs.GetInt("savedlevel", 0));
	}

	[Theory]
	[InlineData(9, 9)]
	[InlineData(0, 2)]
	public void ResumeStoryLoadsTheRecordedLevelOrTheNewStory(int saved, int loaded)
	{
		// With no savedlevel key, Resume Story falls back to level 2, the New Story level.
		if (saved > 0) PlayerPrefs.SetInt("savedlevel", saved);
		Menu();
		Press("Play");
		Press("Resume Story");
		Host.Run(7.9f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(loaded, Application.loadedLevel);
	}

	[Theory]
	[InlineData("Restart", 10)]
	[InlineData("Quit", 1)]
	public void DeathScreenFadesInThenRestartsTheRecordedLevelOrQuits(string button, int level)
	{
		PlayerPrefs.SetInt("savedlevel", 10);
		HealthSystem.playerHealth = -5;
		HealthSystem.playerDead = true;
		AmbientMusic.currentmusic = AmbientMusicLowLabs.currentmusiclow = 3;
		Application.LoadLevel(3);
		GameObject go = new GameObject("death");
		go.AddComponent<SaveGameControl>();
		go.AddComponent<DeathText>().deathText = new Texture("died");
		// The death text is transparent at 2 s and half faded at 3 s, and its buttons are up by
		// 4.1 s.
		Host.Run(2);
		Assert.Equal(0, Alpha("died"));
		Host.Run(1);
		Assert.InRange(Alpha("died"), 0.3f, 0.7f);
		Assert.False(Shows("Restart"));
		Host.Run(1.1f);
		Press(button);
		Assert.Equal(level, Application.loadedLevel);
		// Only Restart resets health, the dead flag and both music counters to 1.
		Assert.Equal(button == "Restart", HealthSystem.playerHealth == 100 && !HealthSystem.playerDead);
		Assert.Equal(button == "Restart", AmbientMusic.currentmusic == 1 && AmbientMusicLowLabs.currentmusiclow == 1);
	}

	[Theory]
	[InlineData(KeyCode.None)]
	[InlineData(KeyCode.Escape)]
	[InlineData(KeyCode.Mouse0)]
	public void CreditsPlayTheMovieAndReturnToTheMenuAtTheEndOrOnAKeyOrClick(KeyCode key)
	{
		Application.LoadLevel(16);
		// The time scale is zeroed, so the credits must keep time independently of scaled time for
		// these assertions to hold.
		Time.timeScale = 0;
		AudioSource audio = new GameObject("credits").AddComponent<AudioSource>();
		CreditsVid credits = audio.gameObject.AddComponent<CreditsVid>();
		credits.movie = new MovieTexture("movie") { audioClip = new AudioClip("sound") };
		Host.Run(1);
		Assert.True(credits.movie.isPlaying && audio.isPlaying && audio.clip.name == "sound");
		Assert.False(Screen.showCursor);
		Assert.Equal(16, Application.loadedLevel);
		if (key == KeyCode.Mouse0) Host.Click(0);
		else if (key != KeyCode.None) Host.Press(key);
		// Unprompted, the menu returns between 102.9 and 103.1 s. A key or click makes it return
		// within 0.02 s.
		Host.Run(key == KeyCode.None ? 101.9f : 0.02f);
		Assert.Equal(key == KeyCode.None ? 16 : 1, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>The High Labs' or the Maternity Ward's intro.</summary>
	static void Intro(bool labs)
	{
		GameObject go = new GameObject("intro");
		if (labs) go.AddComponent<HighLabsIntro>().intro2d = new Texture("intro");
		else go.AddComponent<MaternityWardIntro>().intro2d = new Texture("intro");
	}

	[Theory]
	[InlineData(false, 7)]
	[InlineData(true, 9)]
	public void IntroFadesInHoldsAndFadesOutThenLoadsItsLevel(bool labs, int level)
	{
		Intro(labs);
		float max = 0;
		// Frames run until a level loads, capped at 700, while the peak alpha is recorded. The
		// load must land between 10 and 12 s.
		for (int i = 0; i < 700 && Application.loadedLevel == 0; i++)
		{
			Host.Frame();
			max = Mathf.Max(max, Alpha("intro"));
		}
		Assert.True(max > 0.98f);
		Assert.Equal(level, Application.loadedLevel);
		Assert.InRange(Time.time, 10, 12);
	}

	[Theory]
	[InlineData(false, 7)]
	[InlineData(true, 9)]
	public void AClickFadesTheIntroOutEarly(bool labs, int level)
	{
		Intro(labs);
		Host.Run(1);
		float shown = Alpha("intro");
		// A click 1 s in lowers the alpha within 0.5 s and loads the level by 2.5 s.
		Host.Click(0);
		Host.Run(0.5f);
		Assert.True(Alpha("intro") < shown);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(1);
		Assert.Equal(level, Application.loadedLevel);
	}
}
