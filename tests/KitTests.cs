/*
 * Exercises the player's kit and HUD: lantern toggling and drain, battery and medicine use, night
 * lights, health hits and regeneration, pickups, note reading, key flags and pause. The
 * constructor resets the static difficulty, pause, battery, stock and health fields, so each test
 * starts at normal difficulty with a full lit lantern and full health. Lantern and Player build
 * their objects and run one frame so Start has run before assertions. Played and Alpha read back
 * what the simulated audio and GUI recorded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KitTests : SceneTest
{
	public KitTests()
	{
		MenuScript.difficulty = "normal";
		PauseScript.paused = false;
		LanterenLight.battery = LanterenLightSurvive.battery = 100;
		LanterenLight.flashlightOn = LanterenLightSurvive.flashlightOn = true;
		LanterenLight.batteries = LanterenLight.medicine = ChemicalsPickup.chemicals = 0;
		HealthSystem.playerHealth = 100;
	}

	/// <summary>The clips a component's AudioSource played, by name.</summary>
	static string Played(Component c) { return string.Join(",", c.GetComponent<AudioSource>().played.Select(p => p == null ? "" : p.name)); }

	/// <summary>
	/// This reads the alpha of the latest draw of that texture; Last throws if the texture was
	/// never drawn.
	/// </summary>
	static float Alpha(Texture t) { return GUI.drawn.Last(d => d.texture == t).alpha; }

	/// <summary>The player's lantern on a level, started.</summary>
	static LanterenLight Lantern(int level = 6)
	{
		// The level is loaded first so Start sees it. Level 5 uses a fixed light, while the
		// default 6 lets the light follow the battery.
		Application.LoadLevel(level);
		GameObject go = new GameObject("Lantern");
		go.AddComponent<Light>();
		LanterenLight l = go.AddComponent<LanterenLight>();
		l.OnSound = new AudioClip("on");
		l.OffSound = new AudioClip("off");
		l.DieSound = new AudioClip("die");
		l.batteryUse = new AudioClip("battery");
		l.healthUse = new AudioClip("pills");
		l.flickersound = new AudioClip("flicker");
		Host.Frame();
		return l;
	}

	[Fact]
	public void RightClickTogglesTheLanternWithItsSoundsOncePerDebounce()
	{
		LanterenLight l = Lantern(5);
		LanterenLight.batteries = 2;
		Host.Frame();
		// On level 5 the light stays at 2.5 intensity and 330 range, and the HUD shows 2 batteries
		// and 0 medicine.
		Assert.Equal(2.5f, l.light.intensity);
		Assert.Equal(330f, l.light.range);
		Assert.True(Shows("x 2") && Shows("x 0"));

		Host.Click(1);
		Host.Frame();
		Assert.False(l.light.enabled);
		// This second right click falls inside the debounce and plays nothing; the third, 0.3 s
		// later, relights. The battery does not drain while the lantern is off.
		Host.Click(1);
		Host.Frame();
		Assert.False(LanterenLight.flashlightOn);
		Host.Run(0.3f);
		Assert.Equal(100f, LanterenLight.battery);
		Host.Click(1);
		Host.Frame();
		Assert.True(l.light.enabled);
		Assert.Equal("off,on", Played(l));
	}

	[Theory, InlineData("normal", 99f), InlineData("survivor", 98.5f)]
	public void BatteryDrainsByDifficultyAndTheLightFollowsIt(string difficulty, float left)
	{
		MenuScript.difficulty = difficulty;
		LanterenLight l = Lantern();
		// After 3.7 s normal difficulty has drained 1 and survivor 1.5. For 99, intensity is (25 +
		// 99) / 250 ≈ 0.496 and range is 99 × 1.75 + 30 = 203.25.
		Host.Run(3.7f);
		Assert.Equal(left, LanterenLight.battery, 3);
		Assert.Equal((25 + left) / 250, l.light.intensity, 3);
		Assert.Equal(left * 1.75f + 30, l.light.range, 0.01f);
	}

	[Fact]
	public void EmptyBatteryTurnsTheLanternOffWithOneDieSoundUntilGRefillsIt()
	{
		// A 0.5 battery runs out within 1 s and plays the die sound once. Range falls to 0 × 1.75
		// + 30 = 30, and the right click cannot relight. Two G presses spend only the single
		// battery.
		LanterenLight.battery = 0.5f;
		LanterenLight l = Lantern();
		LanterenLight.batteries = 1;
		Host.Run(1);
		Host.Click(1);
		Host.Frame();
		Assert.False(l.light.enabled);
		Assert.Equal(30f, l.light.range);
		Host.Press(KeyCode.G);
		Host.Frame();
		Host.Press(KeyCode.G);
		Host.Frame();
		Assert.Equal(100f, LanterenLight.battery);
		Assert.Equal(0, LanterenLight.batteries);
		Host.Click(1);
		Host.Frame();
		Assert.True(l.light.enabled);
		Assert.Equal("die,battery,on", Played(l));
	}

	[Fact]
	public void LanternFlickersOnlyBelow60()
	{
		// With a fixed seed, no flicker plays at 62, but at 3 it does.
		Random.seed = 1;
		LanterenLight.battery = 62;
		LanterenLight l = Lantern();
		Host.Run(5);
		Assert.Equal("", Played(l));
		LanterenLight.battery = 3;
		Host.Run(5);
		Assert.Contains("flicker", Played(l));
	}

	/// <summary>
	/// On normal, H heals 50 up to 100, for example 30 to 80, and at full health it spends nothing.
	/// On survivor it heals 25 capped at 40, for example 10 to 35. With no stock nothing happens.
	/// </summary>
	[Theory]
	[InlineData("normal", 30, 1, 80, 0)]
	[InlineData("normal", 100, 1, 100, 1)]
	[InlineData("normal", 30, 0, 30, 0)]
	[InlineData("survivor", 10, 1, 35, 0)]
	[InlineData("survivor", 40, 1, 40, 1)]
	public void HSpendsMedicineToHealByDifficulty(string difficulty, float health, int stock, float healed, int left)
	{
		MenuScript.difficulty = difficulty;
		LanterenLight l = Lantern();
		HealthSystem.playerHealth = health;
		LanterenLight.medicine = stock;
		Host.Press(KeyCode.H);
		Host.Frame();
		Assert.Equal(healed, HealthSystem.playerHealth);
		Assert.Equal(left, LanterenLight.medicine);
		Assert.Equal(stock - left, Played(l).Split(',').Count(c => c == "pills"));
	}

	[Theory, InlineData(false), InlineData(true)]
	public void NightLightFadesUpWhileTheLanternIsOffAndGoesDarkWhenOn(bool survive)
	{
		GameObject go = new GameObject("Lantern");
		Light lantern = go.AddComponent<Light>();
		go.AddComponent(survive ? typeof(LanterenLightSurvive) : typeof(LanterenLight));
		Light night = new GameObject("Night").AddComponent<Light>();
		night.gameObject.AddComponent(survive ? typeof(NightLightSurvive) : typeof(NightLight));
		Host.Frame();
		// With the lantern off, the night light fades up to 0.24 in 0.5 s, and it drops to 0 as
		// soon as the lantern relights.
		Host.Click(1);
		Host.Run(0.5f);
		Assert.False(lantern.enabled);
		Assert.Equal(0.24f, night.intensity, 3);
		Host.Click(1);
		Host.Run(0.1f);
		Assert.True(lantern.enabled);
		Assert.Equal(0, night.intensity);
	}

	/// <summary>The player with its health, started.</summary>
	static HealthSystem Player()
	{
		GameObject go = new GameObject("Player");
		go.AddComponent<AudioSource>();
		HealthSystem h = go.AddComponent<HealthSystem>();
		h.hurtTexture = new Texture("hurt");
		h.criticalTexture = new Texture("critical");
		Host.Frame();
		return h;
	}

	[Fact]
	public void HitsHurtWithPictureAndSoundRegenerateAndTheThirdKills()
	{
		// Start resets health to 100 whatever it was. The first hit shows the hurt picture and
		// sound, and 1 s of regeneration brings it to 61. The second hit shows the critical
		// picture. The third loads level 3 and marks the player dead, with only two hurt sounds.
		HealthSystem.playerHealth = 10;
		HealthSystem h = Player();
		Assert.Equal(100f, HealthSystem.playerHealth);
		h.HurtPlayer();
		Host.Frame();
		Assert.True(Alpha(h.hurtTexture) > 0.5f);
		Assert.Equal(0, Alpha(h.criticalTexture));
		Assert.True(h.audio.isPlaying);
		Host.Run(1);
		Assert.Equal(61, HealthSystem.playerHealth, 0);
		h.HurtPlayer();
		Host.Run(0.5f);
		Assert.Equal(0.8f, Alpha(h.criticalTexture), 1);
		Assert.NotEqual(3, Application.loadedLevel);
		h.HurtPlayer();
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(HealthSystem.playerDead);
		Assert.Equal(2, h.audio.played.Count);
	}

	[Fact]
	public void SurvivorStartsAt40IsCappedThereShowsCriticalBelow11AndOneHitKillsSilently()
	{
		// Survivor starts at 40 and clamps higher values back to 40. The critical picture shows at
		// 10 but not at 20. One hit kills without a sound.
		MenuScript.difficulty = "survivor";
		HealthSystem h = Player();
		Assert.Equal(40f, HealthSystem.playerHealth);
		HealthSystem.playerHealth = 60;
		Host.Frame();
		Assert.Equal(40f, HealthSystem.playerHealth);
		HealthSystem.playerHealth = 20;
		Host.Frame();
		Assert.Equal(0, Alpha(h.criticalTexture));
		HealthSystem.playerHealth = 10;
		Host.Frame();
		Assert.True(Alpha(h.criticalTexture) > 1);
		h.HurtPlayer();
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Empty(h.audio.played);
	}

	[Fact]
	public void SofiyaHitFromFullHealthLeavesZeroWhichIsStillAlive()
	{
		HealthSystem h = Player();
		// From 100 the first hit leaves the player alive on level 0, and after regeneration a
		// second hit kills.
		h.SofiyaHurtPlayer();
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(1);
		Assert.True(HealthSystem.playerHealth > 1);
		h.SofiyaHurtPlayer();
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void ClickOrEPicksUpBatteryMedicineAndChemicalWithinReach()
	{
		// The pickup scripts sit on the camera and take objects by name within reach. The battery
		// 5 away stays, so only one is counted. A chemical is found by its child's tag and removes
		// the whole parent bottle. All pickup texts are gone after 3 s.
		GameObject player = MainCamera().gameObject;
		player.AddComponent<BatteryPickup>().batteryPickup = new AudioClip("b");
		player.AddComponent<HealthPickup>().healthPickup = new AudioClip("m");
		player.AddComponent<ChemicalsPickup>().bottlePickup = new AudioClip("c");
		GameObject far = Box("Batteries", new Vector3(0, 0, 5));
		GameObject battery = Box("Batteries", new Vector3(0, 0, 2));
		ClickCentre();
		Assert.True(battery == null);
		Assert.True(Shows("Picked up Battery"));
		Box("Medicine", new Vector3(0, 0, 2));
		ClickCentre();
		GameObject bottle = new GameObject("Bottle"), glass = Box("Glass", new Vector3(0, 0, 2));
		glass.tag = "Chemicals";
		glass.transform.parent = bottle.transform;
		Host.Press(KeyCode.E);
		Host.Frame();
		Assert.True(bottle == null);
		Assert.True(Shows("Picked up Medicine") && Shows("Picked up Reactive Chemical 1/3"));
		Assert.Equal(1, LanterenLight.medicine);
		Assert.Equal("b,m,c", Played(player.transform));
		ClickCentre();
		Assert.True(far != null);
		Assert.Equal(1, LanterenLight.batteries);
		Host.Run(3);
		Assert.Empty(GUI.drawn);
	}

	/// <summary>The player reading notes, its camera a child; a Note 2 ahead.</summary>
	static NoteRead Reader(out GameObject note)
	{
		GameObject player = new GameObject("Player");
		MainCamera().transform.parent = player.transform;
		NoteRead r = player.AddComponent<NoteRead>();
		r.notePickup = new AudioClip("open");
		r.notePutDown = new AudioClip("close");
		r.Note2 = new Texture("note2");
		r.SewerInstruct = new Texture("sewer");
		note = Box("Note", new Vector3(0, 0, 2));
		note.tag = "Note";
		Host.Frame();
		return r;
	}

	[Fact]
	public void ClickOnANoteShowsItAndAClickOrKeyClosesItOnlyAfterASecond()
	{
		// Note 2 shows its texture and sets objective 3. A click at 0.5 s is ignored, but Return
		// at 1 s closes it, so only one open and one close play.
		NoteRead.notenumber = 2;
		ObjectiveScript.objective = 0;
		NoteRead r = Reader(out GameObject note);
		ClickCentre();
		Assert.Equal(r.Note2, GUI.drawn.Single().texture);
		Assert.Equal(3, ObjectiveScript.objective);
		Host.Run(0.5f);
		ClickCentre();
		Assert.True(GUI.drawn.Any());
		Host.Run(0.5f);
		Host.Press(KeyCode.Return);
		Host.Frame();
		Assert.Empty(GUI.drawn);
		Assert.Equal("open,close", Played(r));
	}

	[Fact]
	public void SewerLevelShowsTheInstructionsWalkingAwayClosesThemAndTheyOpenAgain()
	{
		// Level 14 shows the sewer instructions and sets objective 10. Stepping back 6.5 closes
		// them with the close sound, and a later click reopens them.
		Application.LoadLevel(14);
		NoteRead r = Reader(out GameObject note);
		ClickCentre();
		Assert.Equal(r.SewerInstruct, GUI.drawn.Single().texture);
		Assert.Equal(10, ObjectiveScript.objective);
		r.transform.position = new Vector3(0, 0, -6.5f);
		Host.Run(0.1f);
		Assert.Empty(GUI.drawn);
		Assert.Equal("open,close", Played(r));
		r.transform.position = Vector3.zero;
		Host.Run(1);
		ClickCentre();
		Host.Frame();
		Assert.Equal(r.SewerInstruct, GUI.drawn.Single().texture);
		Assert.Equal("open,close,open", Played(r));
	}

	[Fact]
	public void ClickOnAKeySetsTheFlagOfItsKeyIDAndRemovesIt()
	{
		// The flags are in key-ID order, so ID n must set flags[n - 1] and no other.
		string[] flags = { "sleepkey", "storagekey", "librarykey", "hbarkey", "recordskey", "cctvkey", "wardrobekey",
			"wardrobekey2", "officekey", "bathroomkey", "chemadoor", "chemawardrobe", "crowbarkey", "chembwardrobe",
			"chemcwardrobe", "meatkey", "machineroomkey", "sewercrowbar", "sewercabinet", "switch3key", "acidkey" };
		MainCamera();
		// The key at x = 3 is off the screen centre and is never clicked, so it must survive all
		// 21 pickups.
		GameObject aside = Box("Key", new Vector3(3, 0, 2));
		aside.AddComponent<KeyPickup>().keyID = 1;
		for (int id = 1; id <= 21; id++)
		{
			foreach (string f in flags) typeof(KeyPickup).GetField(f).SetValue(null, false);
			GameObject key = Box("Key", new Vector3(0, 0, 2));
			key.AddComponent<KeyPickup>().keyID = id;
			ClickCentre();
			Assert.True(key == null);
			Assert.Equal(new[] { flags[id - 1] }, flags.Where(f => (bool)typeof(KeyPickup).GetField(f).GetValue(null)));
		}
		Assert.True(aside != null);
	}

	[Fact]
	public void EscapePausesTimeAndTheLanternKeysThenResumes()
	{
		LanterenLight l = Lantern();
		l.gameObject.AddComponent<PauseScript>();
		LanterenLight.batteries = LanterenLight.medicine = 1;
		HealthSystem.playerHealth = 50;
		Host.Frame();
		// While paused, timeScale is 0 and the right click, G and H all do nothing: no sound,
		// health stays 50 and the battery stays 100. After resuming, the right click turns the
		// lantern off.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Host.Click(1);
		Host.Frame();
		Host.Press(KeyCode.G);
		Host.Frame();
		Host.Press(KeyCode.H);
		Host.Run(2);
		Assert.True(l.light.enabled);
		Assert.Equal("", Played(l));
		Assert.Equal(50f, HealthSystem.playerHealth);
		Assert.Equal(100f, LanterenLight.battery);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Host.Click(1);
		Host.Frame();
		Assert.False(l.light.enabled);
	}
}
